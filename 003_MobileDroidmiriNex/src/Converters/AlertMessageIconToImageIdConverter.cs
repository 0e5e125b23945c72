/*
 * Picks the chart alert icon: the warning drawable for Warning and the info drawable for every
 * other value. The parameter is ignored.
 */
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class AlertMessageIconToImageIdConverter : ValueConverter<AlertMessageIcon, int>
    {
        public static readonly AlertMessageIconToImageIdConverter Instance = new AlertMessageIconToImageIdConverter();

        /// <summary>
        /// The constructor is private, so the static Instance is the only object of this class.
        /// </summary>
        private AlertMessageIconToImageIdConverter() {}

        protected override int TypedConvert(AlertMessageIcon value, object parameter)
        {
            return value == AlertMessageIcon.Warning ? Resource.Drawable.ic_chart_alert_warning : Resource.Drawable.ic_chart_alert_info;
        }
    }
}
