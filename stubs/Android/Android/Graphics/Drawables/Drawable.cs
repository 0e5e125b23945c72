// Stand-in for the Android device and its .NET bindings: something drawable. Nothing is drawn.
namespace Android.Graphics.Drawables
{
    /// <summary>
    /// A drawable loaded from the app's resources; it keeps the resource's id.
    /// </summary>
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        /// <summary>
        /// The stand-in's record of the resource the drawable was loaded from.
        /// </summary>
        public int ResourceId { get; }
    }
}
