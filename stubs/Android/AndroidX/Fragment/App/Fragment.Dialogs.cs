// Stand-in for the Android device and its .NET bindings: a fragment's saved state.
using Android.OS;

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>
        /// Called when the fragment's state is saved into <paramref name="outState"/>; it keeps none.
        /// </summary>
        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }
    }
}
