// Stand-in for the Android device and its .NET bindings: a view group that Java made.
using System;
using Android.Runtime;

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
