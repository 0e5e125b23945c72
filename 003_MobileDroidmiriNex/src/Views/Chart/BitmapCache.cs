using System;
using System.Collections.Concurrent;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// The chart's marker images: each drawable is drawn once into a bitmap, which is then shared.
    /// </summary>
    public static class BitmapCache
    {
        #region Fields

        private static readonly ConcurrentDictionary<int, Bitmap> _bitmapsByResourceId = new ConcurrentDictionary<int, Bitmap>();

        #endregion

        /// <summary>
        /// The bitmap of a (vector) drawable at its own size; a drawable without one, a plain
        /// colour, gets one pixel.
        /// </summary>
        public static Bitmap GetByVectorResourceId(Context context, int resourceId)
        {
            return _bitmapsByResourceId.GetOrAdd(resourceId, id =>
            {
                var drawable = ContextCompat.GetDrawable(context, id);
                var bitmap = Bitmap.CreateBitmap(Math.Max(1, drawable.IntrinsicWidth), Math.Max(1, drawable.IntrinsicHeight), Bitmap.Config.Argb8888);
                var canvas = new Canvas(bitmap);
                drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                drawable.Draw(canvas);
                return bitmap;
            });
        }
    }
}
