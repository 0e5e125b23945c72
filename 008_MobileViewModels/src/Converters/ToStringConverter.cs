using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The value's own text, in the invariant culture for numbers; no value gives empty text.
    /// </summary>
    public sealed class ToStringConverter<T> : ValueConverter<T, string>
    {
        #region Construction

        private ToStringConverter()
        {
        }

        #endregion

        #region Protected methods

        protected override string TypedConvert(T value, object parameter)
        {
            return value is System.IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? string.Empty;
        }

        #endregion

        #region Singleton

        public static readonly ToStringConverter<T> Instance = new ToStringConverter<T>();

        #endregion
    }
}
