// Stand-in for the Android device and its .NET bindings: a view's touch listener, which sees each touch first, and its selected state.
namespace Android.Views
{
    public partial class View
    {
        private IOnTouchListener _onTouchListener;

        public virtual bool Selected { get; set; }

        public void SetOnTouchListener(IOnTouchListener listener)
        {
            _onTouchListener = listener;
        }

        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }
}
