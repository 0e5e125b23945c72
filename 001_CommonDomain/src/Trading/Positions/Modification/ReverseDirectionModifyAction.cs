/*
 * Marker type with no members that names the reverse-direction action.
 */
namespace Common.Domain.Trading.Positions.Modification
{
    public sealed class ReverseDirectionModifyAction : IModifyAction
    {
    }
}
