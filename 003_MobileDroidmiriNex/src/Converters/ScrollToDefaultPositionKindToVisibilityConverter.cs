/*
 * Shows a control unless the scroll-to-default kind is AtTheEnd, in which case the control is
 * Gone.
 */
using Android.Views;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class ScrollToDefaultPositionKindToVisibilityConverter : ValueConverter<ScrollToDefaultPositionKind, ViewStates>
    {
        public static readonly ScrollToDefaultPositionKindToVisibilityConverter Instance = new ScrollToDefaultPositionKindToVisibilityConverter();

        private ScrollToDefaultPositionKindToVisibilityConverter() {}
        
        /// <summary>
        /// The binding parameter, here named d, is ignored; every kind except AtTheEnd gives
        /// Visible.
        /// </summary>
        protected override ViewStates TypedConvert(ScrollToDefaultPositionKind value, object d)
        {
            if (value != ScrollToDefaultPositionKind.AtTheEnd)
            {
                return ViewStates.Visible;
            }
            
            return ViewStates.Gone;
        }
    }
}
