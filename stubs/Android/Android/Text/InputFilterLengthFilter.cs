// Stand-in for the Android device and its .NET bindings: a filter keeping the text to a number of characters. Filters are only kept.
namespace Android.Text
{
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
        }
    }
}
