// Stand-in for the Android device and its .NET bindings: saved state, as key and value pairs.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public bool IsEmpty => _values.Count == 0;

        public void Clear() => _values.Clear();

        public void PutString(string key, string value) => _values[key] = value;

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", _values.Select(v => v.Key + "=" + v.Value)) + "}]";
        }
    }
}
