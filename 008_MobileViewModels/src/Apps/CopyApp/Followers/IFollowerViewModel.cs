using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// A follower as its action menu's header shows it: how it copies its strategy.
    /// </summary>
    public interface IFollowerViewModel : IViewModel
    {
        CopyingStatus CopyingStatus { get; }

        string CopyingStatusDescription { get; }

        /// <summary>
        /// Whether the follower's losses went over its collateral.
        /// </summary>
        bool IsCollateralOver { get; }
    }
}
