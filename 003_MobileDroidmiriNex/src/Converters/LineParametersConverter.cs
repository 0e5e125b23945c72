/*
 * Converts chart line settings into the drawing layer's LineParameters: the color goes through
 * ToAndroidColor, the width goes from DIU to pixels as a float, and the dash is scaled.
 */
using Common.Domain.Chart;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class LineParametersConverter : ValueConverter<LineParameters, Droid.miriNex.Views.Chart.Drawings.LineParameters>
    {
        public static readonly LineParametersConverter Instance = new LineParametersConverter();

        /// <summary>
        /// Multiplier applied to the dash value: a Dash of 3 becomes 12 in the drawing parameters.
        /// </summary>
        private const int DashSizeCorrection = 4;

        private LineParametersConverter() {}

        protected override Droid.miriNex.Views.Chart.Drawings.LineParameters TypedConvert(LineParameters value, object parameter)
        {
            return Convert(value);
        }

        public Droid.miriNex.Views.Chart.Drawings.LineParameters Convert(LineParameters value)
        {
            var widthInPixels = value.WidthInDiu.ToPixels().ToFloat();
            // checked makes an overflowing multiplication throw OverflowException instead of
            // wrapping to a wrong dash.
            return new Droid.miriNex.Views.Chart.Drawings.LineParameters(value.Color.ToAndroidColor(), widthInPixels, checked(value.Dash * DashSizeCorrection));
        }
    }
}
