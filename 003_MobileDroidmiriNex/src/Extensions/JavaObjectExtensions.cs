using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class JavaObjectExtensions
    {
        /// <summary>
        /// True when the object's Java peer is gone, so the object must not be used any more.
        /// </summary>
        public static bool IsDisposedByAndroid(this Java.Lang.Object value)
        {
            return value.Handle == IntPtr.Zero;
        }
    }
}
