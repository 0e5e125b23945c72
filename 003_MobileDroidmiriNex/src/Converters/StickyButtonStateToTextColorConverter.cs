/*
 * Colors a sticky button's text by state: Active uses the accent color, and every other state uses
 * the regular text color, both resolved through ColorExtensions on each call.
 */
using Android.Graphics;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Orders.Modify.Position;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class StickyButtonStateToTextColorConverter : ValueConverter<StickyButtonState, Color>
    {
        public static readonly StickyButtonStateToTextColorConverter Instance = new StickyButtonStateToTextColorConverter();

        private StickyButtonStateToTextColorConverter() {}

        protected override Color TypedConvert(StickyButtonState value, object parameter)
        {
            if (value == StickyButtonState.Active)
            {
                return GetColor(Resource.Color.accentColor);
            }

            return GetColor(Resource.Color.textColor);
        }

        /// <summary>
        /// Thin wrapper so both branches resolve resource ids the same way.
        /// </summary>
        private static Color GetColor(int id)
        {
            return ColorExtensions.ColorFromResourceId(id);
        }
    }
}
