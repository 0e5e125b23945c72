// Stand-in for the Android device and its .NET bindings: text with markup spans.
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
        Object[] GetSpans(int start, int end, Class type);

        int GetSpanStart(Object tag);

        int GetSpanEnd(Object tag);
    }
}
