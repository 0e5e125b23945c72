// Stand-in for the Android device and its .NET bindings: a view tree's observer. Nothing is drawn.
using System.Collections.Generic;

namespace Android.Views
{
    /// <summary>
    /// Keeps the listeners that the app adds; the device's side calls them.
    /// </summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public List<IOnScrollChangedListener> ScrollChangedListeners { get; } = new List<IOnScrollChangedListener>();

        public List<IOnGlobalLayoutListener> GlobalLayoutListeners { get; } = new List<IOnGlobalLayoutListener>();

        public void AddOnScrollChangedListener(IOnScrollChangedListener listener) => ScrollChangedListeners.Add(listener);

        public void RemoveOnScrollChangedListener(IOnScrollChangedListener listener) => ScrollChangedListeners.Remove(listener);

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => GlobalLayoutListeners.Add(listener);

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => GlobalLayoutListeners.Remove(listener);

        public interface IOnScrollChangedListener
        {
            void OnScrollChanged();
        }

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }
    }
}
