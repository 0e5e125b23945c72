/*
 * Builds the circular color swatch drawable. It is a filled oval in the given color with a darker
 * 2 dp border, drawn at 80% of its bounds. When selected, an unfilled full-size ring in the same
 * darker color is layered around it, leaving a visible gap between the two.
 */
using Android.Graphics;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    public class ColorRingDrawableFactory
    {
        private const float ColorFoggingFactor = 0.7f;

        private const int BorderWidthInDp = 2;

        public static Android.Graphics.Drawables.Drawable CreateColorRingDrawable(Color color, bool selected)
        {
            var innerShape = new Android.Graphics.Drawables.GradientDrawable();
            innerShape.SetShape(Android.Graphics.Drawables.ShapeType.Oval);
            innerShape.SetColor(color.ToArgb());
            innerShape.SetStroke(BorderWidthInDp.ToPixels().ToInt(), MakeFoggedColor(color));

            var innerScaled = new Android.Graphics.Drawables.ScaleDrawable(innerShape, GravityFlags.Center, 1, 1);
            // A ScaleDrawable with scale factors of 1 draws at level/10000 of its bounds, so 8000
            // gives 80%; at level 0 it would draw nothing.
            innerScaled.SetLevel(8000);

            if (!selected)
            {
                return innerScaled;
            }

            // The outer oval gets only a stroke and no fill color, so it appears as a ring around
            // the shrunken inner circle.
            var outerShape = new Android.Graphics.Drawables.GradientDrawable();
            outerShape.SetShape(Android.Graphics.Drawables.ShapeType.Oval);
            outerShape.SetStroke((int)BorderWidthInDp.ToPixels(), MakeFoggedColor(color));

            var layers = new Android.Graphics.Drawables.Drawable[] { innerScaled, outerShape };

            var selectedColorRingDrawable = new Android.Graphics.Drawables.LayerDrawable(layers);

            return selectedColorRingDrawable;
        }

        /// <summary>
        /// Darkens the color by multiplying R, G and B by 0.7 while keeping alpha unchanged; for
        /// example, R 200 becomes 140.
        /// </summary>
        private static Color MakeFoggedColor(Color color)
        {
            var r = System.Convert.ToByte(color.R * ColorFoggingFactor);
            var g = System.Convert.ToByte(color.G * ColorFoggingFactor);
            var b = System.Convert.ToByte(color.B * ColorFoggingFactor);
            
            return new Color(r, g, b, color.A);
        }
    }
}
