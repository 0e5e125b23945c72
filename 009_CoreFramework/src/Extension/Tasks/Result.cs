namespace Core.Framework.Extension.Tasks
{
    /// <summary>
    /// The outcome of an awaited operation: a value, or a failure without one.
    /// </summary>
    public sealed class Result<T>
    {
        private Result(bool isSuccess, T value)
        {
            IsSuccess = isSuccess;
            Value = value;
        }

        public bool IsSuccess { get; }

        public T Value { get; }

        public static Result<T> Success(T value)
        {
            return new Result<T>(true, value);
        }

        public static Result<T> Failure()
        {
            return new Result<T>(false, default(T));
        }
    }
}
