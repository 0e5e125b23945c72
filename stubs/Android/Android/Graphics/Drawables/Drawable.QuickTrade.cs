// Stand-in for the Android device and its .NET bindings: a drawable's own copy.
namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        /// <summary>
        /// A drawable whose state is not shared with other users of the same resource.
        /// </summary>
        public virtual Drawable Mutate()
        {
            return this;
        }
    }
}
