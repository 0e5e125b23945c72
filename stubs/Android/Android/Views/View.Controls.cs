// Stand-in for the Android device and its .NET bindings: a view's tree observer. Nothing is drawn.
namespace Android.Views
{
    public partial class View
    {
        private ViewTreeObserver _viewTreeObserver;

        public ViewTreeObserver ViewTreeObserver => _viewTreeObserver ??= new ViewTreeObserver();

        public void SetWillNotDraw(bool willNotDraw)
        {
        }
    }
}
