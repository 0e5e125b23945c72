// Stand-in for the Android device and its .NET bindings: a constraint layout made from its Java peer.
using System;
using Android.Runtime;

namespace AndroidX.ConstraintLayout.Widget
{
    public partial class ConstraintLayout
    {
        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
