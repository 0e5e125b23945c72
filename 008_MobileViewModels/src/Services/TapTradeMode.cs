namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Whether a tap on a trade button trades, and whether it asks first.
    /// </summary>
    public enum TapTradeMode
    {
        Off,
        WithConfirmation
    }
}
