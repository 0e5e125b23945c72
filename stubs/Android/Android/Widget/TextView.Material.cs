// Stand-in for the Android device and its .NET bindings: a text view made from its Java peer, its selection menu callback and its keyboard on focus.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView
    {
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }

        public bool ShowSoftInputOnFocus { get; set; } = true;
    }
}
