namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// What a dialog gave back: a value when the user confirmed, nothing when they cancelled.
    /// </summary>
    public readonly struct DialogResult<T>
    {
        private DialogResult(bool isSuccess, T value)
        {
            IsSuccess = isSuccess;
            Value = value;
        }

        public bool IsSuccess { get; }

        public T Value { get; }

        public static DialogResult<T> Success(T value) => new DialogResult<T>(true, value);

        public static DialogResult<T> Cancelled() => new DialogResult<T>(false, default);
    }
}
