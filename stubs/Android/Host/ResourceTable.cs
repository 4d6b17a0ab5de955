// Stand-in for the Android platform's resource system (Mono.Android cannot be had on this machine): the id ->
// name map comes from the app's generated Resource class by reflection, the values from the app's
// Resources/ folder (values/*.xml, layout/, menu/, drawable/), read as Android reads them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Android.StandIn
{
    internal sealed class ResourceTable
    {
        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        readonly Dictionary<int, List<(string Kind, string Name)>> byId = new Dictionary<int, List<(string, string)>>();
        readonly Dictionary<string, Dictionary<string, int>> byKind = new Dictionary<string, Dictionary<string, int>>(StringComparer.Ordinal);
        readonly Dictionary<string, string> strings = new Dictionary<string, string>(StringComparer.Ordinal);
        readonly Dictionary<string, string> colors = new Dictionary<string, string>(StringComparer.Ordinal);
        readonly Dictionary<string, string> integers = new Dictionary<string, string>(StringComparer.Ordinal);
        readonly Dictionary<string, string> dimens = new Dictionary<string, string>(StringComparer.Ordinal);
        readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>(StringComparer.Ordinal);
        readonly ConcurrentDictionary<string, XElement> files = new ConcurrentDictionary<string, XElement>();
        readonly string resDir;

        public ResourceTable(Type[] appTypes, string appDir)
        {
            resDir = Path.Combine(appDir ?? ".", "Resources");
            var resource = appTypes.FirstOrDefault(t => t.Name == "Resource" && t.GetNestedTypes().Length > 0);
            if (resource != null)
            {
                foreach (var nested in resource.GetNestedTypes())
                {
                    var names = new Dictionary<string, int>(StringComparer.Ordinal);
                    byKind[nested.Name] = names;
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (f.FieldType != typeof(int) || !f.IsLiteral)
                            continue;
                        int value = (int)f.GetRawConstantValue();
                        names[f.Name] = value;
                        if (!byId.TryGetValue(value, out var list))
                            byId[value] = list = new List<(string, string)>();
                        list.Add((nested.Name, f.Name));
                    }
                }
            }
            // Only Resources/values is read: qualified folders such as values-de or values-night
            // are ignored, so string lookups never follow Phone.Locale, unlike Android, which
            // picks the best-matching qualified folder for the device's configuration.
            var values = Path.Combine(resDir, "values");
            if (Directory.Exists(values))
            {
                foreach (var file in Directory.GetFiles(values, "*.xml").OrderBy(p => p, StringComparer.Ordinal))
                    ReadValues(XDocument.Load(file).Root);
            }
        }

        void ReadValues(XElement root)
        {
            if (root == null)
                return;
            foreach (var e in root.Elements())
            {
                string name = (string)e.Attribute("name");
                if (name == null)
                    continue;
                // Element kinds not listed here, such as bool, plurals and style, are not stored,
                // so they cannot be looked up, unlike Android's Resources, which serves them
                // through getBoolean, getQuantityString and themes.
                switch (e.Name.LocalName)
                {
                    case "string":
                        strings[name] = Unescape(InnerText(e));
                        break;
                    case "color":
                        colors[name] = e.Value.Trim();
                        break;
                    case "integer":
                        integers[name] = e.Value.Trim();
                        break;
                    case "dimen":
                        dimens[name] = e.Value.Trim();
                        break;
                    case "string-array":
                    case "array":
                    case "integer-array":
                        arrays[name] = e.Elements("item").Select(i => Unescape(InnerText(i))).ToArray();
                        break;
                    case "item":
                        string type = (string)e.Attribute("type");
                        if (type == "string")
                            strings[name] = Unescape(InnerText(e));
                        else if (type == "color")
                            colors[name] = e.Value.Trim();
                        else if (type == "integer")
                            integers[name] = e.Value.Trim();
                        break;
                }
            }
        }

        static string InnerText(XElement e)
        {
            // Inline markup (<b>, <xliff:g>) keeps only its text, as Resources.getString does.
            return string.Concat(e.DescendantNodes().OfType<XText>().Select(t => t.Value));
        }

        /// <summary>Android's reading of a string resource: whitespace runs fold to one space outside quotes,
        /// surrounding double quotes go, and \' \" \n \t \\ \@ \? \uXXXX are unescaped.</summary>
        public static string Unescape(string raw)
        {
            var sb = new StringBuilder();
            bool quoted = false;
            bool space = false;
            for (int i = 0; i < raw.Length; i++)
            {
                char c = raw[i];
                if (c == '"')
                {
                    quoted = !quoted;
                    continue;
                }
                if (!quoted && char.IsWhiteSpace(c))
                {
                    space = true;
                    continue;
                }
                if (space)
                {
                    if (sb.Length > 0)
                        sb.Append(' ');
                    space = false;
                }
                if (c == '\\' && i + 1 < raw.Length)
                {
                    char n = raw[++i];
                    switch (n)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u':
                            if (i + 4 < raw.Length && int.TryParse(raw.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int code))
                            {
                                sb.Append((char)code);
                                i += 4;
                            }
                            else
                            {
                                sb.Append('u');
                            }
                            break;
                        default: sb.Append(n); break;
                    }
                    continue;
                }
                sb.Append(c);
            }
            if (space && quoted)
                sb.Append(' ');
            return sb.ToString();
        }

        public (string Kind, string Name) Find(int id, string preferredKind = null)
        {
            if (!byId.TryGetValue(id, out var list))
                return (null, null);
            if (preferredKind != null)
            {
                foreach (var entry in list)
                    if (entry.Kind == preferredKind)
                        return entry;
            }
            foreach (var entry in list)
                if (entry.Kind == "Id")
                    return entry;
            return list[0];
        }

        public string NameOf(int id, string kind)
        {
            var entry = Find(id, kind);
            return kind == null || entry.Kind == kind ? entry.Name : null;
        }

        public int IdOf(string kind, string name)
        {
            return byKind.TryGetValue(kind, out var names) && names.TryGetValue(name, out int id) ? id : 0;
        }

        /// <summary>Resolves "@+id/x", "@id/x", "@layout/x" ... to an id (0 when unknown).</summary>
        public int IdOfReference(string reference)
        {
            if (string.IsNullOrEmpty(reference) || reference[0] != '@')
                return 0;
            string body = reference.Substring(1).TrimStart('+');
            int slash = body.IndexOf('/');
            if (slash < 0)
                return 0;
            string type = body.Substring(0, slash);
            string name = body.Substring(slash + 1);
            if (type.StartsWith("android:", StringComparison.Ordinal))
                return 0;
            return IdOf(KindOfType(type), name);
        }

        static string KindOfType(string type)
        {
            switch (type)
            {
                case "anim": return "Animation";
                case "dimen": return "Dimension";
                case "array": return "Array";
                default: return char.ToUpperInvariant(type[0]) + type.Substring(1);
            }
        }

        public string String(string name)
        {
            return strings.TryGetValue(name, out var s) ? Resolve(s, "string", strings) : null;
        }

        public string[] Array(string name)
        {
            return arrays.TryGetValue(name, out var a) ? a.Select(v => v.StartsWith("@string/", StringComparison.Ordinal) ? String(v.Substring(8)) ?? v : v).ToArray() : null;
        }

        public int? Integer(string name)
        {
            if (!integers.TryGetValue(name, out var s))
                return null;
            s = Resolve(s, "integer", integers);
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        public float? Dimension(string name)
        {
            if (!dimens.TryGetValue(name, out var s))
                return null;
            return ParseDimension(Resolve(s, "dimen", dimens));
        }

        public static float ParseDimension(string s)
        {
            s = s.Trim();
            int end = 0;
            while (end < s.Length && (char.IsDigit(s[end]) || s[end] == '.' || s[end] == '-'))
                end++;
            // The unit is dropped, so "16dp" and "16px" both give 16; Android's getDimension
            // converts to pixels by the screen density, so the two agree only at density 1.
            return end == 0 ? 0 : float.Parse(s.Substring(0, end), CultureInfo.InvariantCulture);
        }

        public int? Color(string name)
        {
            return colors.TryGetValue(name, out var s) ? ParseColor(s) : (int?)null;
        }

        static string Resolve(string value, string type, Dictionary<string, string> table)
        {
            for (int depth = 0; depth < 10 && value.StartsWith("@" + type + "/", StringComparison.Ordinal); depth++)
            {
                if (!table.TryGetValue(value.Substring(type.Length + 2), out var next))
                    break;
                value = next;
            }
            return value;
        }

        /// <summary>#RGB, #ARGB, #RRGGBB, #AARRGGBB, @color/x or @android:color/x to a packed ARGB int.</summary>
        public int? ParseColor(string value)
        {
            value = value?.Trim();
            if (string.IsNullOrEmpty(value))
                return null;
            if (value.StartsWith("@color/", StringComparison.Ordinal))
                return Color(value.Substring(7));
            if (value.StartsWith("@android:color/", StringComparison.Ordinal))
            {
                switch (value.Substring(15))
                {
                    case "white": return unchecked((int)0xFFFFFFFF);
                    case "black": return unchecked((int)0xFF000000);
                    case "transparent": return 0;
                    case "darker_gray": return unchecked((int)0xFFAAAAAA);
                    // Only these four framework colors are known here; any other @android:color
                    // name gives null, although Android defines many more.
                    default: return null;
                }
            }
            if (value[0] != '#')
                return null;
            string hex = value.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6)
                hex = "FF" + hex;
            return uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb) ? unchecked((int)argb) : (int?)null;
        }

        /// <summary>The root element of Resources/{folder}/{name}.xml, or null when there is no such file.</summary>
        public XElement File(string folder, string name)
        {
            string path = Path.Combine(resDir, folder, name + ".xml");
            return files.GetOrAdd(path, p => System.IO.File.Exists(p) ? XDocument.Load(p, LoadOptions.SetLineInfo).Root : null);
        }
    }
}
