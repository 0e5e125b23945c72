// Stand-in for the Android device and its .NET bindings: how a shape is shaded. Nothing is drawn.
namespace Android.Graphics
{
    public class Shader : Java.Lang.Object
    {
        public sealed class TileMode : Java.Lang.Object
        {
            public static readonly TileMode Clamp = new TileMode();

            private TileMode()
            {
            }
        }
    }
}
