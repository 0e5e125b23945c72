// Stand-in for the Android device and its .NET bindings: an object with a Java peer.
using System;

namespace Android.Runtime
{
    /// <summary>
    /// Implemented by every bound Java class (<see cref="Java.Lang.Object"/>).
    /// </summary>
    public interface IJavaObject : IDisposable
    {
    }
}
