// Stand-in for the Android device and its .NET bindings: a view hears when it or an ancestor is shown or hidden.
namespace Android.Views
{
    public partial class View
    {
        /// <summary>
        /// Called on the changed view and on each view under it.
        /// </summary>
        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        private void DispatchVisibilityChanged(View changedView, ViewStates visibility)
        {
            OnVisibilityChanged(changedView, visibility);
            if (this is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    group.GetChildAt(i).DispatchVisibilityChanged(changedView, visibility);
                }
            }
        }
    }
}
