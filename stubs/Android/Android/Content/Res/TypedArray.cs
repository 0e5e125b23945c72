// Stand-in for the Android device and its .NET bindings: attribute values of a layout element.
using System;
using System.Globalization;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>
    /// The values of the asked attributes, read from the element by the attribute's name in any
    /// namespace (app:hasPrice="false"), references followed; a missing one gives the default.
    /// </summary>
    public partial class TypedArray : Java.Lang.Object
    {
        private readonly string[] _values;
        private readonly string[] _references;
        private readonly Resources _resources;

        internal TypedArray(Context context, IAttributeSet set, int[] attrs)
        {
            _values = new string[attrs.Length];
            _references = new string[attrs.Length];
            _resources = context.Resources;
            for (var i = 0; i < attrs.Length; i++)
            {
                var name = context.Resources.GetResourceEntryName(attrs[i]);
                for (var a = 0; set != null && a < set.AttributeCount; a++)
                {
                    if (set.GetAttributeName(a) == name)
                    {
                        _references[i] = set.GetAttributeValue(a);
                        _values[i] = context.Resources.Resolve(_references[i]);
                    }
                }
            }
        }

        public bool GetBoolean(int index, bool defValue)
        {
            return _values[index] == null ? defValue : bool.Parse(_values[index]);
        }

        public int GetInt(int index, int defValue)
        {
            return _values[index] == null ? defValue : int.Parse(_values[index], CultureInfo.InvariantCulture);
        }

        public bool HasValue(int index) => _values[index] != null;

        public void Recycle()
        {
        }
    }
}
