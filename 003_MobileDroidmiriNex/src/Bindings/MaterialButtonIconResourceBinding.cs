using Google.Android.Material.Button;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the button's icon to a drawable resource; 0 removes it.
    /// </summary>
    public class MaterialButtonIconResourceBinding : MvxTargetBinding<MaterialButton, int>
    {
        public MaterialButtonIconResourceBinding(MaterialButton target)
            : base(target)
        {
        }

        protected override void SetValueImpl(MaterialButton target, int value)
        {
            target.SetIconResource(value);
        }
    }
}
