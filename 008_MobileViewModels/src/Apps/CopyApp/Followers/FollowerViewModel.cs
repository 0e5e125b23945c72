/*
 * Wraps a copy-trading follower and maps its status onto the copying status and onto the localized
 * text the screens show. Every property reads the follower again, so each reflects the follower's
 * current values.
 */
using System;
using Common.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// A follower as the copy-trading server gives it, with its status as the screens name it.
    /// </summary>
    public sealed class FollowerViewModel : ViewModel, IFollowerViewModel
    {
        #region Fields

        private readonly IFollower _follower;

        #endregion

        #region Constructors

        public FollowerViewModel(IFollower follower)
        {
            _follower = follower;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A status outside these four throws when read, so a new follower status needs a case
        /// here.
        /// </summary>
        public CopyingStatus CopyingStatus => _follower.Status switch
        {
            FollowerStatus.Pending => CopyingStatus.Pending,
            FollowerStatus.Active => CopyingStatus.Enabled,
            FollowerStatus.Paused => CopyingStatus.Paused,
            FollowerStatus.Stopping => CopyingStatus.Stopping,
            _ => throw new ArgumentOutOfRangeException()
        };

        /// <summary>
        /// The default arm covers Stopping, and any unknown follower status has already thrown in
        /// CopyingStatus before this switch runs.
        /// </summary>
        public string CopyingStatusDescription => CopyingStatus switch
        {
            CopyingStatus.Pending => MobileStrings.CopyingStatus_Pending,
            CopyingStatus.Enabled => MobileStrings.CopyingStatus_Enabled,
            CopyingStatus.Paused => MobileStrings.CopyingStatus_Paused,
            _ => MobileStrings.CopyingStatus_Stopping
        };

        public bool IsCollateralOver => _follower.IsCollateralOver;

        #endregion
    }
}
