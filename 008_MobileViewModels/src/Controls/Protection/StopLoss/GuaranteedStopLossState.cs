namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    /// <summary>
    /// Whether a guaranteed stop loss can be asked for.
    /// </summary>
    public enum GuaranteedStopLossState
    {
        None,
        Exist
    }
}
