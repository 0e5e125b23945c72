// Stand-in for the Android device and its .NET bindings: an animation from an asset. Nothing is
// drawn.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Airbnb.Lottie
{
    public class LottieAnimationView : ImageView
    {
        public LottieAnimationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The stand-in's record of the asset last set.
        /// </summary>
        public string AnimationAssetName { get; private set; }

        public bool IsAnimating { get; private set; }

        public void CancelAnimation()
        {
            IsAnimating = false;
        }

        public void PlayAnimation()
        {
            IsAnimating = AnimationAssetName != null;
        }

        /// <summary>
        /// Loads the animation of the asset; it does not play until asked.
        /// </summary>
        public void SetAnimation(string assetName)
        {
            CancelAnimation();
            AnimationAssetName = assetName;
        }
    }
}
