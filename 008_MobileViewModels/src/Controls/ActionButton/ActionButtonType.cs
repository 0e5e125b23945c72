namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// The action of the floating button.
    /// </summary>
    public enum ActionButtonType
    {
        Trade,
        EditSlTp,
        ClosePosition,
        EditPendingOrder,
        ResetIndicatorSettings
    }
}
