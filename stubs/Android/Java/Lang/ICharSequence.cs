// Stand-in for the Android device and its .NET bindings: Java's text; ToString gives the text.
namespace Java.Lang
{
    public interface ICharSequence
    {
        int Length();
    }
}
