// Stand-in for the Android device and its .NET bindings: a contextual mode over the screen (text selection); the stand-in never starts one.
namespace Android.Views
{
    public abstract class ActionMode : Java.Lang.Object
    {
        public interface ICallback : Android.Runtime.IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);

            bool OnCreateActionMode(ActionMode mode, IMenu menu);

            void OnDestroyActionMode(ActionMode mode);

            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }

        public abstract class Callback2 : Java.Lang.Object, ICallback
        {
            public abstract bool OnActionItemClicked(ActionMode mode, IMenuItem item);

            public abstract bool OnCreateActionMode(ActionMode mode, IMenu menu);

            public abstract void OnDestroyActionMode(ActionMode mode);

            public abstract bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }
}
