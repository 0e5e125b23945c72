namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// A preset size offered in the size control's list.
    /// </summary>
    public interface IPredefinedSizeValueViewModel
    {
        decimal DisplayValue { get; }

        /// <summary>
        /// A preset that cannot be traded now; it is shown in another colour.
        /// </summary>
        bool IsDisabled { get; }
    }
}
