// Stand-in for the Android device and its .NET bindings: which button of a dialog was tapped.
using System;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
    }
}
