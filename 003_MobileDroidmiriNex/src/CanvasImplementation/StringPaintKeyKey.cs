// Stand-in for the chart renderer: a text measured with a paint, the key of measured text bounds.
using Android.Graphics;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public readonly record struct StringPaintKeyKey(string Text, Paint Paint);
}
