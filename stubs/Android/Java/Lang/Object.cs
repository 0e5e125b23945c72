// Stand-in for the Android device and its .NET bindings: the base of every bound Java class.
using System;

namespace Java.Lang
{
    /// <summary>
    /// The base of the bound Java classes. There is no Java peer, so disposing only runs
    /// <see cref="Dispose(bool)"/>.
    /// </summary>
    public partial class Object : Android.Runtime.IJavaObject
    {
        public void Dispose()
        {
            IsDisposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
