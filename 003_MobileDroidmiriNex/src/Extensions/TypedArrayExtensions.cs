using Android.Content.Res;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TypedArrayExtensions
    {
        /// <summary>
        /// The dimension in whole pixels; null when the attribute is absent.
        /// </summary>
        public static int? GetDimensionPixelSize(this TypedArray array, int index)
        {
            return array.HasValue(index) ? (int)(array.GetDimension(index, 0) + 0.5f) : null;
        }
    }
}
