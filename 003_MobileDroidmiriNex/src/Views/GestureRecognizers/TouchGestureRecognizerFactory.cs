/*
 * Creates touch recognizers by casting the IView to an Android View; a non-View argument makes the
 * cast throw.
 */
using Android.Views;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers;

public class TouchGestureRecognizerFactory :	ITouchGestureRecognizerFactory
{
    public ITouchGestureRecognizer Create(IView view)
        => new TouchGestureRecognizer((View)view);
}
