// Stand-in for the Android device and its .NET bindings: dimensions, colour state lists, and drawables written as inset and layer-list XML.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources
    {
        public float GetDimension(int id)
        {
            var value = new TypedValue();
            GetValue(id, value, true);
            return value.Float;
        }

        public ColorStateList GetColorStateList(int id)
        {
            return ColorStateList.ValueOf(GetColor(id));
        }

        /// <summary>
        /// The drawable of drawable/NAME.xml when its root is an inset or a layer-list (a layer
        /// keeps its android:id), else null.
        /// </summary>
        private Drawable DrawableOfFile(int id)
        {
            var file = Path.Combine(_directory, KeyOf(id) + ".xml");
            return File.Exists(file) ? DrawableOf(id, XDocument.Load(file).Root) : null;
        }

        private Drawable DrawableOf(int id, XElement element)
        {
            XNamespace android = XmlAttributeSet.AndroidNamespace;
            switch (element?.Name.LocalName)
            {
                case "inset":
                    return new InsetDrawable(id, DrawableOf(id, element.Elements().FirstOrDefault()));
                case "layer-list":
                    return new LayerDrawable(id, element.Elements("item").Select(item =>
                        ((string)item.Attribute(android + "id") is string layerId ? IdOf(layerId) : 0, DrawableOf(id, item.Elements().FirstOrDefault()) ?? new Drawable(id))));
                default:
                    return null;
            }
        }
    }
}
