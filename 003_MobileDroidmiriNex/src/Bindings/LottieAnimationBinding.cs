/*
 * Drives a Lottie view from an asset name: SetValueImpl loads the named animation and starts it,
 * or cancels the running one when the name is null.
 */
using Com.Airbnb.Lottie;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Plays the animation of the named asset; null stops the animation.
    /// </summary>
    public class LottieAnimationBinding : MvxTargetBinding<LottieAnimationView, string>
    {
        public LottieAnimationBinding(LottieAnimationView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(LottieAnimationView target, string value)
        {
            if (value == null)
            {
                target.CancelAnimation();
                // Returning here keeps a null name from reaching SetAnimation.
                return;
            }

            target.SetAnimation(value);
            target.PlayAnimation();
        }
    }
}
