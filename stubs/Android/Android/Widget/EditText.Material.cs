// Stand-in for the Android device and its .NET bindings: an edit text made from its Java peer.
using System;
using Android.Runtime;

namespace Android.Widget
{
    public partial class EditText
    {
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
