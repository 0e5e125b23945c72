/*
 * Bridges AsyncLayoutInflater's inflate-finished callback to a .NET Action. When inflation
 * completes, the inflated view is passed to the action, and the resource id and parent are
 * ignored.
 */
using System;
using AndroidX.AsyncLayoutInflater.View;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnInflateFinishedDelegateListener : Java.Lang.Object, AsyncLayoutInflater.IOnInflateFinishedListener
    {
        private readonly Action<View> _action;

        public OnInflateFinishedDelegateListener(Action<View> action)
        {
            _action = action;
        }
        
        public void OnInflateFinished(View view, int resid, ViewGroup parent)
        {
            _action(view);
        }
    }
}
