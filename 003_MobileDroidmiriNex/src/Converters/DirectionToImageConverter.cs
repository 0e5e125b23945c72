/*
 * Chooses an up or down arrow drawable from the sign of a nullable direction value, with null
 * giving resource id 0.
 */
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class DirectionToImageConverter : ValueConverter<int?, int>
    {
        public static readonly DirectionToImageConverter Instance = new DirectionToImageConverter();

        private DirectionToImageConverter() {}

        protected override int TypedConvert(int? value, object parameter)
        {
            if (value == null)
            {
                return 0;
            }

            // Zero counts as up: 0 and 5 give ic_arrows_up, and -1 gives ic_arrows_down.
            if (value >= 0)
            {
                return Resource.Drawable.ic_arrows_up;
            }
            else
            {
                return Resource.Drawable.ic_arrows_down;
            }
        }
    }
}
