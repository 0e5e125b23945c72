// Stand-in for the Android device and its .NET bindings: animates a view's properties.
namespace Android.Views
{
    /// <summary>
    /// Nothing is drawn, so an animation ends at once: the view takes the end value.
    /// </summary>
    public sealed partial class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View _view;

        internal ViewPropertyAnimator(View view)
        {
            _view = view;
        }

        public ViewPropertyAnimator Alpha(float value)
        {
            _view.Alpha = value;
            return this;
        }
    }
}
