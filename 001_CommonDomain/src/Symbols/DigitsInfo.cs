using System.Globalization;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// How a symbol's prices are written: the digits after the dot, and how many of the last ones
    /// are the small pip digits.
    /// </summary>
    public readonly struct DigitsInfo
    {
        #region Fields

        private readonly int _digits;

        #endregion

        #region Constructors

        /// <param name="digits">Digits after the dot; a negative count writes the price as it is.</param>
        /// <param name="pointDigits">How many of the last written digits are pips.</param>
        public DigitsInfo(int digits, int pointDigits)
        {
            _digits = digits;
            PointDigits = pointDigits;
        }

        #endregion

        public int PointDigits { get; }

        public string FormatPrice(decimal price)
        {
            return _digits < 0
                ? price.ToString(CultureInfo.InvariantCulture)
                : price.ToString("F" + _digits, CultureInfo.InvariantCulture);
        }
    }
}
