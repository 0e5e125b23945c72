namespace Mobile.ViewModels.Orders.Modify.Position
{
    /// <summary>
    /// A toggle button of the position screen that stays pressed.
    /// </summary>
    public enum StickyButtonState
    {
        Inactive,
        Active
    }
}
