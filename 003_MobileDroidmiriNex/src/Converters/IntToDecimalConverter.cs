using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// A whole number shown in a numeric control; the control's value is rounded back.
    /// </summary>
    public sealed class IntToDecimalConverter : ValueConverter<int, decimal>
    {
        public static readonly IntToDecimalConverter Instance = new IntToDecimalConverter();

        private IntToDecimalConverter() {}

        protected override decimal TypedConvert(int value, object parameter) => value;

        protected override int TypedConvertBack(decimal value, object parameter) => (int)decimal.Round(value);
    }
}
