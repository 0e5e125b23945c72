// Stand-in for the Android device and its .NET bindings: a context's theme.
using Android.Content.Res;

namespace Android.Content
{
    public abstract partial class Context
    {
        private Resources.Theme _theme;

        public virtual Resources.Theme Theme => _theme ??= new Resources.Theme();
    }
}
