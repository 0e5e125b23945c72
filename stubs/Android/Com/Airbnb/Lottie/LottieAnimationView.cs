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

        public void CancelAnimation()
        {
        }

        public void PlayAnimation()
        {
        }

        public void SetAnimation(string assetName)
        {
        }
    }
}
