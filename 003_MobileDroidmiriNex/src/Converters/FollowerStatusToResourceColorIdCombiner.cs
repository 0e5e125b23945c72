/*
 * Combines a follower status and a collateral flag into a raw color resource id, which the caller
 * must resolve to a color itself.
 */
using System;
using Common.Domain.Copy.Followers;
using Core.Binding.Combiners;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class FollowerStatusToResourceColorIdCombiner : ValueCombiner<FollowerStatus, bool, int>
    {
        public static readonly FollowerStatusToResourceColorIdCombiner Instance = new FollowerStatusToResourceColorIdCombiner();

        private FollowerStatusToResourceColorIdCombiner() {}
                
        protected override int Convert(FollowerStatus copyingStatus, bool isCollateralOver)
        {
            //Follower.Status (CopyingStatus) ?  + Follower.IsCollateralOver (bool) ? 
            switch (copyingStatus)
            {
                // Only Pending consults the flag: true gives appColorNegative, and false gives
                // appColorPrimary.
                case FollowerStatus.Pending:
                    return isCollateralOver ? Resource.Color.appColorNegative : Resource.Color.appColorPrimary;

                // Active is always negative, and Stopping and Paused below are always primary,
                // whatever the flag.
                case FollowerStatus.Active:
                    return Resource.Color.appColorNegative;

                case FollowerStatus.Stopping:
                    return Resource.Color.appColorPrimary;

                case FollowerStatus.Paused:
                    return Resource.Color.appColorPrimary;

                // Unlisted statuses throw, with no parameter name on the exception.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
