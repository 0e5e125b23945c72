using AndroidX.Lifecycle;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// An owner of a lifecycle of its own, for a pager whose pages follow no activity's.
    /// </summary>
    public sealed class LifecycleOwner : Java.Lang.Object, ILifecycleOwner
    {
        private Lifecycle _lifecycle;

        public Lifecycle Lifecycle => _lifecycle ??= new LifecycleRegistry(this);
    }
}
