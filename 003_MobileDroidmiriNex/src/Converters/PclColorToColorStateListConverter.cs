/*
 * Wraps a framework Color as a ColorStateList that holds that one color for every view state, for
 * APIs that take tint lists rather than a single Color.
 */
using Android.Content.Res;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts Framework.System.Color to Android.Content.Res.ColorStateList
    /// </summary>
    [UsedImplicitly]
    public static class PclColorToColorStateListConverter
    {
        public static ColorStateList Convert(Color value)
        {
            var convertedColorStateList = ColorStateList.ValueOf(value.ToAndroidColor());

            return convertedColorStateList;
        }
    }
}
