// Stand-in for the Android device and its .NET bindings: a layout with a drawer. Nothing is drawn.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
    /// <summary>
    /// One drawer that opens and closes at once, raising DrawerOpened or DrawerClosed when its
    /// state changes.
    /// </summary>
    public class DrawerLayout : ViewGroup
    {
        private bool _isOpen;

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

        public void CloseDrawer(int gravity)
        {
            if (_isOpen)
            {
                _isOpen = false;
                DrawerClosed?.Invoke(this, new DrawerClosedEventArgs());
            }
        }

        public void OpenDrawer(int gravity)
        {
            if (!_isOpen)
            {
                _isOpen = true;
                DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs());
            }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
        }
    }
}
