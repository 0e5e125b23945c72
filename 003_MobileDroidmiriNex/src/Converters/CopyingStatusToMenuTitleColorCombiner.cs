/*
 * Combines a copying status and a collateral flag into a menu title Color: the switch chooses a
 * color resource id, and ColorExtensions.ColorFromResourceId turns that id into a Color.
 */
using System;
using Android.Graphics;
using Core.Binding.Combiners;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class CopyingStatusToMenuTitleColorCombiner : ValueCombiner<CopyingStatus, bool, Color>
    {
        public static readonly CopyingStatusToMenuTitleColorCombiner Instance = new CopyingStatusToMenuTitleColorCombiner();

        private CopyingStatusToMenuTitleColorCombiner() {}

        protected override Color Convert(CopyingStatus copyingStatus, bool isCollateralOver)
        {
            //Follower.Status (CopyingStatus) ?  + Follower.IsCollateralOver (bool) ? 
            int colorResourceId;
            switch (copyingStatus)
            {
                // Only Disabled and Enabled look at the flag: for example, Enabled with
                // isCollateralOver true gives appColorNegative, and with false gives
                // appColorPrimary.
                case CopyingStatus.Disabled:
                case CopyingStatus.Enabled:
                    colorResourceId = isCollateralOver ? Resource.Color.appColorNegative : Resource.Color.appColorPrimary;
                    break;

                // Paused is negative whatever the flag says.
                case CopyingStatus.Paused:
                    colorResourceId = Resource.Color.appColorNegative;
                    break;

                case CopyingStatus.Stopping:
                case CopyingStatus.Pending:
                    colorResourceId = Resource.Color.appColorPrimary;
                    break;

                // Any other value throws before a color is resolved, and the exception names no
                // parameter.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return ColorExtensions.ColorFromResourceId(colorResourceId);
        }
    }
}
