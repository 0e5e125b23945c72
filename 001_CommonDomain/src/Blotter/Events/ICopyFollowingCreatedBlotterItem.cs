/*
 * A blotter item that adds copy-investment event details on top of IBlotterItem.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingCreatedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
