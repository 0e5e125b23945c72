// Stand-in for the Android device and its .NET bindings: builds views from the app's layouts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Builds a view tree from a layout of the app's resources. Each element is created by its
    /// class name through the (Context, IAttributeSet) constructor: a short name such as
    /// "TextView" is an Android widget, a dotted one is matched against the full C# names (any
    /// case; "com." may be left off, as the bindings do) and the [Register] names of the loaded
    /// view classes. &lt;merge&gt; and &lt;include&gt; work as on the device.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        #region Constants

        private static readonly string[] _prefixes = { "android.widget.", "android.webkit.", "android.app.", "android.view.", "android.views." };

        private static readonly Dictionary<string, Type> _viewTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        #endregion

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        #region Public Methods

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>
        /// Returns the root when the layout is attached to it, otherwise the layout's own top view
        /// (with the root's kind of layout params, when a root is given).
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var element = Context.Resources.LoadLayout(resource);
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                InflateChildren(element, root);
                return root;
            }

            var view = CreateView(element);
            var layoutParams = root?.GenerateLayoutParams(new XmlAttributeSet(element));
            InflateChildren(element, view);
            if (root == null || !attachToRoot)
            {
                view.LayoutParameters = layoutParams ?? view.LayoutParameters;
                return view;
            }

            root.AddView(view, layoutParams);
            return root;
        }

        #endregion

        #region Private Methods

        private void InflateChildren(XElement parent, View view)
        {
            foreach (var element in parent.Elements().Where(e => e.Name.LocalName != "requestFocus"))
            {
                var group = view as ViewGroup
                    ?? throw new InflateException($"<{element.Name.LocalName}> is inside {view.GetType().Name}, which is not a ViewGroup");
                if (element.Name.LocalName == "include")
                {
                    // The include's android:id, if any, replaces the id of the included top view.
                    var count = group.ChildCount;
                    Inflate(Context.Resources.IdOf((string)element.Attribute("layout")), group, true);
                    var id = Context.Resources.IdOf((string)element.Attribute(XName.Get("id", XmlAttributeSet.AndroidNamespace)));
                    if (id != 0 && group.ChildCount == count + 1)
                    {
                        group.GetChildAt(count).Id = id;
                    }

                    continue;
                }

                var child = CreateView(element);
                InflateChildren(element, child);
                group.AddView(child, group.GenerateLayoutParams(new XmlAttributeSet(element)));
            }
        }

        private View CreateView(XElement element)
        {
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var constructor = ViewTypeOf(name)?.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                ?? throw new InflateException($"Error inflating class {name}: no view class with a (Context, IAttributeSet) constructor");
            try
            {
                return (View)constructor.Invoke(new object[] { Context, new XmlAttributeSet(element) });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException($"Error inflating class {name}", e.InnerException);
            }
        }

        private static Type ViewTypeOf(string name)
        {
            var candidates = name.Contains('.')
                ? new[] { name, name.StartsWith("com.") ? name.Substring(4) : name }
                : _prefixes.Select(prefix => prefix + name).ToArray();
            lock (_viewTypes)
            {
                // A miss scans the loaded assemblies again, as a view class may have come since.
                for (var scan = 0; scan < 2; scan++)
                {
                    foreach (var candidate in candidates)
                    {
                        if (_viewTypes.TryGetValue(candidate, out var type))
                        {
                            return type;
                        }
                    }

                    ScanViewTypes();
                }
            }

            return null;
        }

        private static void ScanViewTypes()
        {
            var standIn = typeof(View).Assembly;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies()
                         .Where(a => a == standIn || a.GetReferencedAssemblies().Any(r => r.Name == standIn.GetName().Name)))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types.Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters))
                {
                    _viewTypes[type.FullName] = type;
                    var register = type.GetCustomAttribute<RegisterAttribute>(false);
                    if (register != null)
                    {
                        _viewTypes[register.Name] = type;
                    }
                }
            }
        }

        #endregion
    }
}
