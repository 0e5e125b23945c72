/*
 * Enums naming the selectable parts of each shape. The beam and rectangle sets are shared by
 * several selection kinds, and the remaining shapes offer only Frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum BeamSelectedShape
    {
        Frame,
        Line,
        StartMarker,
        MiddleLine,
        EndMarker
    }

    public enum TriangleSelectedShape
    {
        Frame
    }

    public enum RectangleSelectedShape
    {
        Frame,
        StartPoint,
        EndPoint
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
