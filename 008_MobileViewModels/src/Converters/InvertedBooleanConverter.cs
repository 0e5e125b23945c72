/*
 * A stateless converter that negates the boolean in both directions; the private constructor
 * leaves Instance as the only object.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// True gives false and false gives true, both ways.
    /// </summary>
    public sealed class InvertedBooleanConverter : ValueConverter<bool, bool>
    {
        #region Construction

        private InvertedBooleanConverter()
        {
        }

        #endregion

        #region Protected methods

        protected override bool TypedConvert(bool value, object parameter)
        {
            return !value;
        }

        protected override bool TypedConvertBack(bool value, object parameter)
        {
            return !value;
        }

        #endregion

        #region Singleton

        /// <summary>
        /// One shared object is enough because the converter holds no state.
        /// </summary>
        public static readonly InvertedBooleanConverter Instance = new InvertedBooleanConverter();

        #endregion
    }
}
