using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A percentage kept as a double (61.8 for 61.8%) shown in a decimal control, and back.
    /// </summary>
    public sealed class PercentConverter : ValueConverter<double, decimal>
    {
        public static readonly PercentConverter Instance = new PercentConverter();

        private PercentConverter()
        {
        }

        protected override decimal TypedConvert(double value, object parameter)
        {
            return (decimal)value;
        }

        protected override double TypedConvertBack(decimal value, object parameter)
        {
            return (double)value;
        }
    }
}
