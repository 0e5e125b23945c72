// Stand-in for the Android device and its .NET bindings: a button with an icon. Nothing is drawn.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.Button
{
    public partial class MaterialButton : global::Android.Widget.Button
    {
        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Drawable Icon { get; set; }

        /// <summary>
        /// Shows the drawable of the resource as the icon; 0 takes the icon away.
        /// </summary>
        public void SetIconResource(int iconResourceId)
        {
            Icon = iconResourceId == 0 ? null : Context.Resources.GetDrawable(iconResourceId);
        }
    }
}
