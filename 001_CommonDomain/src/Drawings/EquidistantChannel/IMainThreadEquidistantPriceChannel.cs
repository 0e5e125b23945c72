/*
 * Marker interface for an equidistant price channel that adds nothing to its base.
 */
namespace Common.Domain.Drawings.EquidistantChannel
{
    public interface IMainThreadEquidistantPriceChannel : IMainThreadDrawing
    {
    }
}
