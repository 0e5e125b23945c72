using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewStateExtensions
    {
        /// <summary>
        /// True shows the view; false hides it and frees its space (Gone).
        /// </summary>
        public static ViewStates ToViewState(this bool isVisible)
        {
            return isVisible ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
