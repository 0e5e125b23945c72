// Stand-in for the Android device and its .NET bindings: an activity that hosts fragments.
using Android.App;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Its fragments follow its lifecycle through <see cref="SupportFragmentManager"/>.
    /// </summary>
    public class FragmentActivity : Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }

        internal override void MoveFragmentsTo(LifecycleState state)
        {
            SupportFragmentManager.MoveToState(state);
        }
    }
}
