namespace Common.Domain.Drawings.Selection
{
    public enum BeamSelectedShape
    {
        Frame
    }

    public enum TriangleSelectedShape
    {
        Frame
    }

    public enum RectangleSelectedShape
    {
        Frame
    }

    public enum PitchforkSelectedShape
    {
        Frame
    }

    public enum FibonacciExpansionSelectedShape
    {
        Frame
    }

    public enum EquidistantPriceChannelSelectedShape
    {
        Frame
    }
}
