using Android.Widget;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// The checked binding for a given kind of compound button.
    /// </summary>
    public sealed class MvxCompoundButtonCheckedTargetBinding2<TCompoundButton> : MvxCompoundButtonCheckedTargetBinding
        where TCompoundButton : CompoundButton
    {
        public MvxCompoundButtonCheckedTargetBinding2(TCompoundButton target)
            : base(target)
        {
        }
    }
}
