namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The favourite button on the trade screen.
    /// </summary>
    public enum FavoriteButtonStatus
    {
        Invisible,
        Enabled,
        Disabled
    }
}
