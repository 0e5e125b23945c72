/*
 * Marker type with no members that names the close action.
 */
namespace Common.Domain.Trading.Positions.Modification
{
    public sealed class CloseModifyAction : IModifyAction
    {
    }
}
