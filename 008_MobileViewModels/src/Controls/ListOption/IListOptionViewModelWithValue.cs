namespace Mobile.ViewModels.Controls.ListOption
{
    /// <summary>
    /// One entry of a drop-down: the text shown and the value it stands for.
    /// </summary>
    public interface IListOptionViewModelWithValue<out TValue>
    {
        string Title { get; }

        TValue Value { get; }
    }
}
