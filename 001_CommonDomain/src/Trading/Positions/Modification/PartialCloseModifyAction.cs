/*
 * Marker type with no members that names the partial-close action.
 */
namespace Common.Domain.Trading.Positions.Modification
{
    public sealed class PartialCloseModifyAction : IModifyAction
    {
    }
}
