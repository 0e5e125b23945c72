namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The symbol status button on the trade screen.
    /// </summary>
    public enum StatusButtonStatus
    {
        Invisible,
        Enabled,
        Closed
    }
}
