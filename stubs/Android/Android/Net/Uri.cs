// Stand-in for the Android device and its .NET bindings: a parsed address.
namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public string Scheme => _text.IndexOf(':') is var colon && colon > 0 ? _text.Substring(0, colon) : null;

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString ?? throw new System.ArgumentNullException(nameof(uriString)));
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
