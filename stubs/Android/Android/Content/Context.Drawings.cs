// Stand-in for the Android device and its .NET bindings: colour state lists of the app's colours.
using Android.Content.Res;

namespace Android.Content
{
    public abstract partial class Context
    {
        public ColorStateList GetColorStateList(int id)
        {
            return Resources.GetColorStateList(id);
        }
    }
}
