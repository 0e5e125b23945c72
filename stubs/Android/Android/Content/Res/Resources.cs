// Stand-in for the Android device and its .NET bindings: the app's resources, read from the
// AndroidResources folder beside the program (R.txt from aapt, values/ and layout/).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Android.Content.Res
{
    /// <summary>
    /// The app's resources: aapt's symbol table (R.txt) gives each id its type and name, the
    /// values/ files give the values, layout/ the layouts. Only the default configuration is read.
    /// </summary>
    public partial class Resources : Java.Lang.Object
    {
        #region Constants

        private static readonly Lazy<Resources> _package =
            new Lazy<Resources>(() => new Resources(Path.Combine(AppContext.BaseDirectory, "AndroidResources")));

        private static readonly Regex _reference = new Regex(@"^@\+?(?:[\w.]+:)?(\w+)/([\w.]+)$");

        #endregion

        #region Fields

        private readonly string _directory;
        private readonly Dictionary<int, string> _names = new Dictionary<int, string>();
        private readonly Dictionary<string, int> _ids = new Dictionary<string, int>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        #endregion

        #region Constructors

        internal Resources(string directory)
        {
            _directory = directory;
            var symbols = Path.Combine(directory, "R.txt");
            foreach (var line in File.Exists(symbols) ? File.ReadAllLines(symbols) : Array.Empty<string>())
            {
                // "int layout main 0x7f020000"; styleables hold attribute lists and indexes, no ids.
                var parts = line.Split(' ');
                if (parts.Length == 4 && parts[0] == "int" && parts[1] != "styleable")
                {
                    var id = int.Parse(parts[3].Substring(2), NumberStyles.HexNumber);
                    _names[id] = parts[1] + "/" + parts[2];
                    _ids[parts[1] + "/" + parts[2]] = id;
                }
            }

            var values = Path.Combine(directory, "values");
            foreach (var file in Directory.Exists(values) ? Directory.GetFiles(values, "*.xml") : Array.Empty<string>())
            {
                foreach (var element in XDocument.Load(file).Root.Elements())
                {
                    var type = TypeOf(element);
                    var name = (string)element.Attribute("name");
                    if (type != null && name != null)
                    {
                        _values[type + "/" + name.Replace('.', '_')] = element.Value;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The resources of the app's package.
        /// </summary>
        internal static Resources Package => _package.Value;

        #region Public Methods

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // "name", "type/name" or "package:type/name".
            var withoutPackage = name.Substring(name.IndexOf(':') + 1);
            var key = withoutPackage.Contains('/') ? withoutPackage : defType + "/" + withoutPackage;
            return _ids.TryGetValue(key, out var id) ? id : 0;
        }

        public string GetResourceEntryName(int resid)
        {
            var key = KeyOf(resid);
            return key.Substring(key.IndexOf('/') + 1);
        }

        public string GetString(int id)
        {
            if (!_values.TryGetValue(KeyOf(id), out var value))
            {
                throw new NotFoundException($"String resource ID #0x{id:x}");
            }

            return Resolve(value);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Follows a reference such as "@string/title" to its value and takes off the quotes and
        /// escapes of the text; a reference outside the app's values gives null.
        /// </summary>
        internal string Resolve(string value)
        {
            var match = value == null ? null : _reference.Match(value);
            if (match == null || !match.Success)
            {
                return Unescape(value);
            }

            return _values.TryGetValue(match.Groups[1].Value + "/" + match.Groups[2].Value.Replace('.', '_'), out var referenced)
                ? Resolve(referenced)
                : null;
        }

        /// <summary>
        /// The id that a reference such as "@+id/title" or "@layout/row" names, or 0.
        /// </summary>
        internal int IdOf(string reference)
        {
            var match = reference == null ? null : _reference.Match(reference);
            return match != null && match.Success && !reference.Contains(':')
                ? GetIdentifier(match.Groups[2].Value.Replace('.', '_'), match.Groups[1].Value, null)
                : 0;
        }

        /// <summary>
        /// A dimension such as "16dp" in pixels. The stand-in's screen has the base density
        /// (160 dpi), where a dp and an sp are one pixel.
        /// </summary>
        internal static float PixelsOf(string dimension)
        {
            var match = Regex.Match(dimension, @"^(-?[\d.]+)(px|dp|dip|sp|pt|in|mm)$");
            if (!match.Success)
            {
                throw new FormatException($"Not a dimension: {dimension}");
            }

            var value = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (match.Groups[2].Value)
            {
                case "pt":
                    return value * 160 / 72;
                case "in":
                    return value * 160;
                case "mm":
                    return value * 160 / 25.4f;
                default:
                    return value;
            }
        }

        /// <summary>
        /// A plain number, or a dimension in pixels.
        /// </summary>
        internal static float DimensionOf(string value)
        {
            return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : PixelsOf(value);
        }

        internal XElement LoadLayout(int id)
        {
            var key = KeyOf(id);
            var file = Path.Combine(_directory, key + ".xml");

            // A layout alias of values/ (<item type="layout" name="A">@layout/a</item>) names a file.
            if (!File.Exists(file) && _values.TryGetValue(key, out var alias) && IdOf(alias) != 0)
            {
                return LoadLayout(IdOf(alias));
            }

            if (!key.StartsWith("layout/") || !File.Exists(file))
            {
                throw new NotFoundException($"Layout resource ID #0x{id:x}");
            }

            return XDocument.Load(file).Root;
        }

        #endregion

        #region Private Methods

        private string KeyOf(int id)
        {
            return _names.TryGetValue(id, out var key) ? key : throw new NotFoundException($"Unable to find resource ID #0x{id:x}");
        }

        private static string TypeOf(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "item":
                    return (string)element.Attribute("type");
                case "string-array":
                case "integer-array":
                    return "array";
                case "public":
                case "declare-styleable":
                case "eat-comment":
                    return null;
                default:
                    return element.Name.LocalName;
            }
        }

        /// <summary>
        /// Takes off the quotes around a string value and its backslash escapes.
        /// </summary>
        private static string Unescape(string value)
        {
            if (value == null)
            {
                return null;
            }

            var text = value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
        }

        #endregion

        /// <summary>
        /// A resource id that the app's package does not hold.
        /// </summary>
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
