// Stand-in for the Android device and its .NET bindings: a drawable drawn inside insets. Nothing is drawn.
namespace Android.Graphics.Drawables
{
    public class InsetDrawable : Drawable
    {
        internal InsetDrawable(int resourceId, Drawable drawable) : base(resourceId)
        {
            Drawable = drawable;
        }

        public Drawable Drawable { get; private set; }

        /// <summary>
        /// A copy of its own, with its inner drawable copied too.
        /// </summary>
        public override Drawable Mutate()
        {
            return new InsetDrawable(ResourceId, Drawable?.Mutate());
        }
    }
}
