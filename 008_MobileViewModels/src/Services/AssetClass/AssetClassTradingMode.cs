namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// How the trade forms of an asset class ask for the trade size.
    /// </summary>
    public enum AssetClassTradingMode
    {
        Lots,
        StakesAndMargin,
        FakeSpreadBetting
    }
}
