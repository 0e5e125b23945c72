using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BoolExtensions
    {
        /// <summary>
        /// True shows a view, false hides it with Gone.
        /// </summary>
        public static ViewStates ToViewState(this bool isVisible)
        {
            return isVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// True hides a view with Gone, false shows it.
        /// </summary>
        public static ViewStates ToInvertedViewState(this bool isHidden)
        {
            return (!isHidden).ToViewState();
        }

        /// <summary>
        /// True shows a view, false hides it with Invisible, so that it keeps its place.
        /// </summary>
        public static ViewStates ToVisibleOrInvisible(this bool isVisible)
        {
            return isVisible ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
