namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>
    /// The colour of a target level line.
    /// </summary>
    public enum TradingCentralLevelColor
    {
        Green,
        Red,
        Grey
    }
}
