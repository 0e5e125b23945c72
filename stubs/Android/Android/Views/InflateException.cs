// Stand-in for the Android device and its .NET bindings: a layout that cannot be inflated.
using System;

namespace Android.Views
{
    public class InflateException : Exception
    {
        public InflateException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
