namespace Common.Domain.Drawings
{
    /// <summary>
    /// The kinds of drawing a trader can put on a chart.
    /// </summary>
    public enum DrawingType
    {
        VerticalLine,
        HorizontalLine,
        Beam,
        Triangle,
        Text,
        Ellipse,
        Rectangle,
        Pitchfork,
        FibonacciRetracement,
        FibonacciExpansion,
        EquidistantPriceChannel,
        FibonacciArc,
        FibonacciTimezones,
        FibonacciFan
    }
}
