/*
 * Names the icon shown for each settings-sheet entry, covering alignments, directions, counts,
 * shapes and drawing kinds. None marks an entry without an icon, as the text entry uses it.
 * Members take implicit values in declaration order, so inserting one renumbers every member after
 * it.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// The icon of an entry in a drawing's settings sheet.
    /// </summary>
    public enum SheetDrawingParameterIcon
    {
        HorizontalAlignmentCenter,
        HorizontalAlignmentLeft,
        HorizontalAlignmentRight,
        VerticalAlignmentBottom,
        VerticalAlignmentCenter,
        VerticalAlignmentTop,
        FibonacciSequences,
        FibonacciTimeZones,
        Only,
        Bidirectional,
        NorthEast,
        NorthWest,
        SouthEast,
        SouthWest,
        Complete,
        Four,
        One,
        Three,
        Two,
        HalfCircle,
        QuarterCircle,
        Ellipse1,
        Ellipse2,
        Ellipse3,
        DepthOfMarket,
        FibonacciExtension,
        FibonacciFan,
        FibonacciRetracement,
        Gann45,
        Pentagon,
        Triangle,
        Hexagon,
        Rectangle,
        Square,
        None
    }
}
