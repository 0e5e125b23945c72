/*
 * Maps a bool to a view alpha: false gives fully opaque 1f, and true gives the alpha stored in the
 * twoThirdsTransparent dimension resource, which is read once when the single shared Instance is
 * built.
 */
using Android.App;
using Android.Util;
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts true values to 0.66f (2/3) transparency, else returns 1f (no transparency).
    /// </summary>
    [UsedImplicitly]
    public sealed class BoolToTwoThirdsTransparentConverter : ValueConverter<bool, float>
    {
        public static readonly BoolToTwoThirdsTransparentConverter Instance = new BoolToTwoThirdsTransparentConverter();
        private readonly float _twoThirdsTransparentAlpha;
        
        private BoolToTwoThirdsTransparentConverter()
        { 
            var transparency = new TypedValue();
            // The value is read only here, at construction. If Resources is null the call is
            // skipped and the untouched TypedValue supplies the alpha.
            Application.Context.Resources?.GetValue(Resource.Dimension.twoThirdsTransparent, transparency, true);
            _twoThirdsTransparentAlpha = transparency.Float;
        }
        

        protected override float TypedConvert(bool value, object parameter)
        {
            if (!value)
            {
                return 1f; // no transparency
            }

            return _twoThirdsTransparentAlpha;
        }
    }
}
