// Stand-in for the Android platform's layout inflation (Mono.Android cannot be had on this machine): builds
// view trees from the app's Resources/layout files. Element names map to view types (platform widgets by
// simple name, Java-style support names by capitalised segments, the app's own views by .NET name).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.StandIn
{
    /// <summary>The attributes of one layout element, as the view constructors and the inflater read them.</summary>
    internal sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        /// <summary>
        /// Inflation finds a layout's XML by resource id and resolves each element name to a View
        /// type, caching the result per name. It builds the view with its (Context, IAttributeSet)
        /// or (Context) constructor, lets it read its attributes, and then adds its children
        /// recursively, expanding include and merge into the parent. AttributeSet wraps one element
        /// and answers the attribute, text and size lookups made during that build.
        /// </summary>
        public readonly XElement Element;

        public AttributeSet(XElement element)
        {
            Element = element;
        }

        /// <summary>Value of android:{name}, or null.</summary>
        public string Android(string name)
        {
            return (string)Element.Attribute(ResourceTable.AndroidNs + name);
        }

        /// <summary>Value of an attribute of any other namespace (app:, res-auto) by local name, or null.</summary>
        public string App(string name)
        {
            return (string)Element.Attributes().FirstOrDefault(a => a.Name.LocalName == name && a.Name.Namespace != ResourceTable.AndroidNs);
        }

        /// <summary>"@string/x" to its value; other text as it stands.</summary>
        public string Text(string value)
        {
            if (value == null)
                return null;
            if (value.StartsWith("@string/", StringComparison.Ordinal))
                return Phone.Res.String(value.Substring(8)) ?? throw new global::Android.Content.Res.Resources.NotFoundException("String resource " + value + " has no value");
            // This gives the resource's name itself, unlike Android, which gives the platform
            // string's value.
            if (value.StartsWith("@android:string/", StringComparison.Ordinal))
                return value.Substring(16);
            return value.StartsWith("\\@", StringComparison.Ordinal) ? value.Substring(1) : value;
        }

        /// <summary>android:{name} as a layout size: -1 match_parent, -2 wrap_content, else pixels (dp = px here).</summary>
        public int Size(string name)
        {
            string v = Android(name);
            switch (v)
            {
                case null:
                case "wrap_content": return -2;
                case "match_parent":
                case "fill_parent": return -1;
            }
            if (v.StartsWith("@dimen/", StringComparison.Ordinal))
                return (int)(Phone.Res.Dimension(v.Substring(7)) ?? 0);
            return (int)ResourceTable.ParseDimension(v);
        }
    }

    internal static class Inflater
    {
        static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

        public static View Inflate(Context context, int layoutId, ViewGroup root, bool attachToRoot)
        {
            string name = Phone.Res.NameOf(layoutId, "Layout");
            var element = name == null ? null : Phone.Res.File("layout", name);
            if (element == null)
                throw new global::Android.Content.Res.Resources.NotFoundException("Layout resource ID #0x" + layoutId.ToString("x") + (name == null ? "" : " (" + name + ": no Resources/layout/" + name + ".xml)"));
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                foreach (var child in element.Elements())
                    AddChild(context, root, child);
                return root;
            }
            var view = Build(context, element);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        static View Build(Context context, XElement element)
        {
            var attrs = new AttributeSet(element);
            var type = Resolve(element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName);
            View view;
            try
            {
                var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                view = ctor != null
                    ? (View)ctor.Invoke(new object[] { context, attrs })
                    : (View)(type.GetConstructor(new[] { typeof(Context) }) ?? throw new InflateException("Binary XML: " + type.FullName + " has no (Context) or (Context, IAttributeSet) constructor")).Invoke(new object[] { context });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML: error inflating class " + element.Name.LocalName, e.InnerException);
            }
            view.ReadAttributes(attrs);
            if (view is ViewGroup group)
            {
                foreach (var child in element.Elements())
                    AddChild(context, group, child);
            }
            view.FinishInflate();
            return view;
        }

        static void AddChild(Context context, ViewGroup parent, XElement child)
        {
            switch (child.Name.LocalName)
            {
                // Both are skipped here, while Android makes the parent request focus for
                // requestFocus and sets a keyed tag on the parent for tag.
                case "requestFocus":
                case "tag":
                    return;
                case "include":
                    string layout = (string)child.Attribute("layout");
                    int id = Phone.Res.IdOfReference(layout);
                    string name = Phone.Res.NameOf(id, "Layout") ?? layout?.Substring(layout.IndexOf('/') + 1);
                    var target = name == null ? null : Phone.Res.File("layout", name);
                    if (target == null)
                        throw new InflateException("<include layout=\"" + layout + "\"/>: no Resources/layout/" + name + ".xml");
                    if (target.Name.LocalName == "merge")
                    {
                        foreach (var c in target.Elements())
                            AddChild(context, parent, c);
                        return;
                    }
                    var included = Build(context, target);
                    var over = new AttributeSet(child);
                    if (over.Android("id") is string newId)
                        included.Id = Phone.Res.IdOfReference(newId);
                    // Only android:id and android:visibility carry over from the include element,
                    // while Android also applies any layout_ attributes given there.
                    switch (over.Android("visibility"))
                    {
                        case "visible": included.Visibility = ViewStates.Visible; break;
                        case "invisible": included.Visibility = ViewStates.Invisible; break;
                        case "gone": included.Visibility = ViewStates.Gone; break;
                    }
                    parent.AddView(included);
                    return;
                default:
                    parent.AddView(Build(context, child));
                    return;
            }
        }

        /// <summary>The view type for a layout element name.</summary>
        internal static Type Resolve(string name)
        {
            return types.GetOrAdd(name, n =>
            {
                var platform = typeof(View).Assembly;
                var app = Phone.AppAssembly;
                Type t;
                if (!n.Contains('.'))
                {
                    foreach (var ns in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." })
                    {
                        t = platform.GetType(ns + n);
                        if (t != null && typeof(View).IsAssignableFrom(t) && t.IsPublic)
                            return t;
                    }
                    throw new InflateException("Binary XML: error inflating class " + n + ": no such widget");
                }
                t = app?.GetType(n);
                if (t != null)
                    return t;
                string dotted = n.StartsWith("android.inputmethodservice.", StringComparison.Ordinal)
                    ? "Android.InputMethodServices." + n.Substring(27)
                    : string.Join(".", n.Split('.').Select(s => s.Length == 0 ? s : char.ToUpperInvariant(s[0]) + s.Substring(1)));
                t = platform.GetType(dotted) ?? app?.GetType(dotted)
                    ?? Phone.AppTypes.FirstOrDefault(x => string.Equals(x.FullName, n, StringComparison.OrdinalIgnoreCase));
                if (t == null || !typeof(View).IsAssignableFrom(t))
                    throw new InflateException("Binary XML: error inflating class " + n + ": no such view type");
                return t;
            });
        }
    }
}

namespace Android.Views
{
    public class InflateException : Exception
    {
        public InflateException(string message) : base(message)
        {
        }

        public InflateException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
