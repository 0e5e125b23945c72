namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// Where the chart stands against its default position, the latest bar.
    /// </summary>
    public enum ScrollToDefaultPositionKind
    {
        AtTheEnd,
        BeforeTheEnd
    }
}
