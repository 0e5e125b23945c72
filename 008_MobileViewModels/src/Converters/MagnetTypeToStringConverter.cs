using Common.Domain.Drawings.Magnet;
using Core.Binding.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The text of a magnet type; a single shared instance.
    /// </summary>
    public sealed class MagnetTypeToStringConverter : ValueConverter<MagnetType, string>
    {
        public static readonly MagnetTypeToStringConverter Instance = new MagnetTypeToStringConverter();

        private MagnetTypeToStringConverter()
        {
        }

        protected override string TypedConvert(MagnetType value, object parameter)
        {
            return value switch
            {
                MagnetType.Weak => MobileStrings.MagnetTypeWeak,
                MagnetType.Strong => MobileStrings.MagnetTypeStrong,
                _ => MobileStrings.MagnetTypeNone
            };
        }

        /// <summary>
        /// The magnet type whose text is picked in the spinner.
        /// </summary>
        protected override MagnetType TypedConvertBack(string value, object parameter)
        {
            return System.Array.Find(System.Enum.GetValues<MagnetType>(), type => TypedConvert(type, parameter) == value);
        }
    }
}
