namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// The two resource ids that BoolToResourceConverter picks from.
    /// </summary>
    public sealed class BoolToIntConverterValues
    {
        public BoolToIntConverterValues(int trueValue, int falseValue)
        {
            TrueValue = trueValue;
            FalseValue = falseValue;
        }

        public int TrueValue { get; }

        public int FalseValue { get; }
    }
}
