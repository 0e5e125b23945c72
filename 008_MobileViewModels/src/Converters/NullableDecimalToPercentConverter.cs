/*
 * Singleton binding converter that turns a nullable decimal into percent text. Null becomes a
 * dash. A value gets at most two decimals and a percent sign, without being multiplied by 100, so
 * 12.5 gives "12.5%" and 5 gives "5%". The private constructor keeps Instance as the only object.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class NullableDecimalToPercentConverter : ValueConverter<decimal?, string>
    {
        #region Construction

        private NullableDecimalToPercentConverter()
        {
        }

        #endregion

        #region Protected methods

        protected override string TypedConvert(decimal? value, object parameter)
        {
            const string empty = "—";

            if (!value.HasValue)
            {
                return empty;
            }

            return string.Format("{0:0.##}%", value.Value);
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Converts 12.34 to "12.34%"
        /// </summary>
        public static readonly NullableDecimalToPercentConverter Instance = new NullableDecimalToPercentConverter();

        #endregion
    }
}
