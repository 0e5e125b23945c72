// Stand-in for the Android device and its .NET bindings: the handle of an object's Java peer.
using System;

namespace Java.Lang
{
    public partial class Object
    {
        /// <summary>
        /// Zero once the object is disposed.
        /// </summary>
        public IntPtr Handle => IsDisposed ? IntPtr.Zero : new IntPtr(1);

        private bool IsDisposed { get; set; }
    }
}
