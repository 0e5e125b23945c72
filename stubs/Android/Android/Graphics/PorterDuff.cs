// Stand-in for the Android device and its .NET bindings: the blend modes that a colour filter names.
namespace Android.Graphics
{
    public class PorterDuff
    {
        public enum Mode
        {
            SrcIn
        }
    }
}
