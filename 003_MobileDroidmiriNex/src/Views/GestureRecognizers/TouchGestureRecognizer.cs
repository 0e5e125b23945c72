/*
 * Forwards a view's touch down, up and cancel actions as events carrying coordinates relative to
 * the view. The constructor subscribes to Touch, and Release unsubscribes and clears the view.
 * Calling Release again does nothing because the view is null by then.
 */
using Android.Views;
using Common.Domain.Geometry;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;
using System;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers;

public class TouchGestureRecognizer : ITouchGestureRecognizer
{
    private View _view;

    public TouchGestureRecognizer(View view)
    {
        _view = view;
        _view.Touch += ViewOnTouch;
    }

    public event Action<PixelCoordinates> TouchDown;
    public event Action<PixelCoordinates> TouchUp;
    public event Action<PixelCoordinates> TouchCancelled;

    public void Release()
    {
        if (_view != null)
        {
            _view.Touch -= ViewOnTouch;
        }

        _view = null;
    }
    
    private void ViewOnTouch(object v, View.TouchEventArgs e)
    {
        // GetX/GetY are relative to the view, unlike the raw screen coordinates used by IsTapped.
        var point = new PixelCoordinates(e.Event.GetX(), e.Event.GetY());
        
        // Actions not listed, such as Move, raise no event.
        switch (e.Event.Action)
        {
            case MotionEventActions.Down:
                TouchDown.Raise(point);
                break;
                        
            case MotionEventActions.Up:
                TouchUp.Raise(point);
                break;
            
            case MotionEventActions.Cancel:
                TouchCancelled.Raise(point);
                break;
        }
    }
}
