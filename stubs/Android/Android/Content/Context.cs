// Stand-in for the Android device and its .NET bindings: what a component reaches of the app.
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// The app's resources and settings as a component sees them. Every Context of the process
    /// shares the same resources and the same SharedPreferences.
    /// </summary>
    public abstract partial class Context : Java.Lang.Object
    {
        public virtual Resources Resources => Resources.Package;

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Named(name);
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }
    }
}
