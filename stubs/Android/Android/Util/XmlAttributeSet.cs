// Stand-in for the Android device and its .NET bindings: the attributes of a layout element.
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Android.Util
{
    /// <summary>
    /// The attributes of one element of a layout, as written. The stand-in's views read the
    /// android: ones that they keep (id, text, visibility, ...) through <see cref="Get"/>.
    /// </summary>
    internal sealed class XmlAttributeSet : IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        private readonly XAttribute[] _attributes;

        public XmlAttributeSet(XElement element)
        {
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        public int AttributeCount => _attributes.Length;

        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceURI, string name)
        {
            return (string)_attributes.FirstOrDefault(a => a.Name == XName.Get(name, namespaceURI ?? ""));
        }

        /// <summary>
        /// The android: attribute's value with its resource reference followed, or null.
        /// </summary>
        public static string Get(IAttributeSet attrs, Context context, string name)
        {
            return context.Resources.Resolve(attrs?.GetAttributeValue(AndroidNamespace, name));
        }
    }
}
