// Stand-in for the Android device and its .NET bindings: a view animation, run at once.
using System;

namespace Android.Views
{
    /// <summary>
    /// Nothing is drawn, so an animation ends as it starts: the start action, the end value, the end
    /// action.
    /// </summary>
    public sealed partial class ViewPropertyAnimator
    {
        public ViewPropertyAnimator SetDuration(long duration)
        {
            return this;
        }

        public ViewPropertyAnimator TranslationY(float value)
        {
            _view.TranslationY = value;
            return this;
        }

        public ViewPropertyAnimator WithStartAction(Action action)
        {
            action();
            return this;
        }

        public ViewPropertyAnimator WithEndAction(Action action)
        {
            action();
            return this;
        }
    }
}
