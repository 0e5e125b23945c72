// Stand-in for the Android device and its .NET bindings: a change of a TextView's text.
using System;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }
}
