/*
 * Chooses the alert banner's background drawable: the dark one for Theme.Dark and the light one
 * for any other theme. The parameter is ignored, and the shared Instance is the only object of
 * this class.
 */
using Common.Domain.Application.Themes;
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// The chart alert banner's background for the chart theme.
    /// </summary>
    [UsedImplicitly]
    public sealed class ChartAlertMessageBackgroundConverter : ValueConverter<Theme, int>
    {
        public static readonly ChartAlertMessageBackgroundConverter Instance = new ChartAlertMessageBackgroundConverter();

        private ChartAlertMessageBackgroundConverter() {}

        protected override int TypedConvert(Theme value, object parameter)
        {
            return value == Theme.Dark ? Resource.Drawable.chart_alert_message_background_dark : Resource.Drawable.chart_alert_message_background_light;
        }
    }
}
