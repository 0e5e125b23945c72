using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// An optional whole-number upper bound for a numeric control; none is no bound.
    /// </summary>
    public sealed class NullableIntToDecimalConverter : ValueConverter<int?, decimal>
    {
        public static readonly NullableIntToDecimalConverter Instance = new NullableIntToDecimalConverter();

        private NullableIntToDecimalConverter() {}

        protected override decimal TypedConvert(int? value, object parameter) => value ?? decimal.MaxValue;
    }
}
