// Stand-in for the Android device and its .NET bindings: an editor's input type flags.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0x0,
        ClassText = 0x1,
        ClassNumber = 0x2,
        ClassPhone = 0x3,
        TextVariationEmailAddress = 0x20,
        TextVariationPersonName = 0x60,
        TextFlagCapWords = 0x2000,
        NumberFlagDecimal = 0x2000,
        TextFlagCapSentences = 0x4000,
        TextFlagMultiLine = 0x20000
    }
}
