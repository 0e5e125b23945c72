/*
 * Small ImageView helpers that load a drawable from a resource id through ContextCompat and apply
 * a single tint color.
 */
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Extensions;

public static class ImageViewExtensions
{
    public static void SetImageDrawableById(this ImageView imageView, int resourceId)
    {
        Drawable iconDrawable = ContextCompat.GetDrawable(imageView.Context, resourceId);
        
        imageView.SetImageDrawable(iconDrawable);
    }
    
    
    public static void SetTint(this ImageView imageView, Color color)
    {
        // ColorStateList.ValueOf produces a list with one color for every state, so the tint does
        // not change on press or focus.
        ImageViewCompat.SetImageTintList(imageView, ColorStateList.ValueOf(color.ToAndroidColor()));
    }
}
