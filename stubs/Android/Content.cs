// Stand-in for the Android platform's Android.Content namespaces (Mono.Android cannot be had on this machine):
// contexts, intents, extras, shared preferences kept as files, broadcasts, the content resolver, the package
// manager and resources. Plain managed code with only the members the app uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.StandIn;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        NoHistory = 1073741824,
        NewTask = 268435456,
        ClearTop = 67108864,
        ExcludeFromRecents = 8388608,
        ClearTask = 32768
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string JobSchedulerService = "jobscheduler";
        public const string TelephonyService = "phone";
        public const string ConnectivityService = "connectivity";
        internal const string ActivityService = "activity";

        public virtual Resources Resources => Phone.AppResources;

        public virtual string PackageName => Phone.Manifest.Package;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual AssetManager Assets => AssetManager.Instance;

        public Java.IO.File FilesDir => Phone.DataFolder("files");

        public Java.IO.File CacheDir => Phone.DataFolder("cache");

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The mode argument is ignored; each name maps to one shared PreferenceStore,
            // whichever context asks for it.
            return PreferenceStore.Get(name);
        }

        public virtual void StartActivity(Intent intent)
        {
            Phone.StartActivity(this, intent, -1, null);
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return Phone.SystemService(this, name);
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Phone.Broadcasts.Register(this, receiver, filter);
            // Always gives null, unlike Android, which returns the current sticky broadcast that
            // matches the filter when there is one.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            Phone.Broadcasts.Unregister(receiver);
        }

        public virtual void SendBroadcast(Intent intent)
        {
            Phone.Broadcasts.Send(intent);
        }
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// The base context is ignored, unlike Android's ContextWrapper, which keeps it and passes
        /// every call on to it; here each member answers from Context's own defaults through Phone.
        /// </summary>
        public ContextWrapper(Context baseContext)
        {
        }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        internal const string ActionChooser = "android.intent.action.CHOOSER";
        const string ExtraIntent = "android.intent.extra.INTENT";
        const string ExtraTitle = "android.intent.extra.TITLE";

        readonly List<string> categories = new List<string>();
        Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            // The package context is ignored; ResolveActivity takes the package from the manifest,
            // whereas Android takes it from this context.
            ComponentType = type;
        }

        /// <summary>The class an explicit intent names.</summary>
        internal Type ComponentType;

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        public string Type { get; private set; }

        internal ActivityFlags Flags;

        /// <summary>The extras (the same Bundle the intent holds), or null when none were put.</summary>
        public Bundle Extras => extras;

        Bundle Ensure()
        {
            return extras ?? (extras = new Bundle());
        }

        public Intent PutExtra(string name, string value)
        {
            Ensure().PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Ensure().PutStringArray(name, value);
            return this;
        }

        internal Intent PutExtra(string name, IParcelable value)
        {
            Ensure().PutParcelable(name, value);
            return this;
        }

        public Intent PutExtras(Bundle bundle)
        {
            Ensure().PutAll(bundle);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras?.GetString(name);
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>Sets the data and clears the type, as Android's setData.</summary>
        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            Type = null;
            return this;
        }

        /// <summary>Sets the type and clears the data, as Android's setType.</summary>
        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            if (!categories.Contains(category))
                categories.Add(category);
            return this;
        }

        /// <summary>Every intent the app makes has an app on a phone to take it (browser, viewer, camera, picker).</summary>
        public ComponentName ResolveActivity(PackageManager pm)
        {
            // Never null here, whereas Android returns null when no activity matches the intent,
            // so a caller's null branch is never taken.
            return new ComponentName(ComponentType != null ? Phone.Manifest.Package : "android", ComponentType?.FullName ?? Action ?? "");
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Ensure().PutParcelable(ExtraIntent, target);
            if (title != null)
                chooser.Ensure().PutString(ExtraTitle, title);
            return chooser;
        }

        /// <summary>The intent a chooser wraps, or this one.</summary>
        internal Intent Inner => Action == ActionChooser && extras?.Get(ExtraIntent) is Intent inner ? inner : this;

        public override string ToString()
        {
            return "Intent { " + string.Join(" ", new[]
            {
                Action == null ? null : "act=" + Action,
                categories.Count == 0 ? null : "cat=[" + string.Join(",", categories) + "]",
                Data == null ? null : "dat=" + Data,
                Type == null ? null : "typ=" + Type,
                ComponentType == null ? null : "cmp=" + ComponentType.FullName,
                extras == null ? null : "(has extras)"
            }.Where(s => s != null)) + " }";
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly string action;

        public IntentFilter(string action)
        {
            this.action = action;
        }

        internal bool HasAction(string a)
        {
            return action == a;
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
    }

    public class ActivityNotFoundException : Java.Lang.Throwable
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public class ComponentName : Java.Lang.Object
    {
        internal Type Type;
        internal readonly string PackageName;
        internal readonly string ClassName;

        internal ComponentName(string package, string className)
        {
            PackageName = package;
            ClassName = className;
        }

        public ComponentName(Context context, Java.Lang.Class cls) : this(Phone.Manifest.Package, cls.Name)
        {
            Type = cls.Type;
        }

        public override string ToString()
        {
            return "ComponentInfo{" + PackageName + "/" + ClassName + "}";
        }
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>One store per name for every context, kept as dataDir/shared_prefs/{name}.xml in Android's format.</summary>
    internal sealed class PreferenceStore : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, PreferenceStore> stores = new Dictionary<string, PreferenceStore>(StringComparer.Ordinal);

        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);

        PreferenceStore(string file)
        {
            this.file = file;
            if (!System.IO.File.Exists(file))
                return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                string key = (string)e.Attribute("name");
                string v = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": values[key] = e.Value; break;
                    case "boolean": values[key] = v == "true"; break;
                    case "int": values[key] = int.Parse(v, CultureInfo.InvariantCulture); break;
                    case "long": values[key] = long.Parse(v, CultureInfo.InvariantCulture); break;
                    case "float": values[key] = float.Parse(v, CultureInfo.InvariantCulture); break;
                    case "set": values[key] = new HashSet<string>(e.Elements("string").Select(s => s.Value)); break;
                }
            }
        }

        internal static PreferenceStore Get(string name)
        {
            lock (stores)
            {
                if (!stores.TryGetValue(name ?? "null", out var p))
                    stores[name ?? "null"] = p = new PreferenceStore(Path.Combine(Phone.DataFolder("shared_prefs").AbsolutePath, (name ?? "null") + ".xml"));
                return p;
            }
        }

        internal static void Forget()
        {
            lock (stores)
                stores.Clear();
        }

        T Read<T>(string key, T defValue)
        {
            lock (values)
            {
                if (key == null || !values.TryGetValue(key, out var v))
                    return defValue;
                if (v is T t)
                    return t;
                throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name + " (preference " + key + ")");
            }
        }

        public string GetString(string key, string defValue) => Read(key, defValue);

        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);

        public int GetInt(string key, int defValue) => Read(key, defValue);

        public long GetLong(string key, long defValue) => Read(key, defValue);

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        void Save()
        {
            var map = new XElement("map");
            foreach (var kv in values.OrderBy(k => k.Key, StringComparer.Ordinal))
            {
                switch (kv.Value)
                {
                    case string s: map.Add(new XElement("string", new XAttribute("name", kv.Key), s)); break;
                    case bool b: map.Add(new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", b ? "true" : "false"))); break;
                    case int i: map.Add(new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", i))); break;
                    case long l: map.Add(new XElement("long", new XAttribute("name", kv.Key), new XAttribute("value", l))); break;
                    case float f: map.Add(new XElement("float", new XAttribute("name", kv.Key), new XAttribute("value", f.ToString(CultureInfo.InvariantCulture)))); break;
                    case HashSet<string> set: map.Add(new XElement("set", new XAttribute("name", kv.Key), set.Select(x => new XElement("string", x)))); break;
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string tmp = file + ".tmp";
            new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(tmp);
            System.IO.File.Move(tmp, file, true);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly PreferenceStore owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>(StringComparer.Ordinal);
            bool clear;

            public Editor(PreferenceStore owner)
            {
                this.owner = owner;
            }

            ISharedPreferencesEditor Put(string key, object value)
            {
                lock (changes)
                    changes[key] = value;
                return this;
            }

            /// <summary>A null string removes the key, as Android's editor does.</summary>
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor Clear()
            {
                lock (changes)
                    clear = true;
                return this;
            }

            public bool Commit()
            {
                lock (owner.values)
                {
                    lock (changes)
                    {
                        if (clear)
                            owner.values.Clear();
                        foreach (var kv in changes)
                        {
                            if (kv.Value == null)
                                owner.values.Remove(kv.Key);
                            else
                                owner.values[kv.Key] = kv.Value;
                        }
                        changes.Clear();
                        clear = false;
                    }
                    owner.Save();
                }
                // Always true: a failed write in Save throws out of Commit, where Android's commit
                // returns false.
                return true;
            }

            public void Apply()
            {
                // Writes to disk before returning, whereas Android's apply updates memory at once
                // and writes the file in the background.
                Commit();
            }
        }
    }

    /// <summary>Opens files and the content Uris handed out by the document picker (Phone.Choose).</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public System.IO.Stream OpenInputStream(Android.Net.Uri uri)
        {
            string path = Phone.PathOf(uri);
            if (path == null)
                throw new FileNotFoundException("No content provider: " + uri);
            return System.IO.File.OpenRead(path);
        }

        static string MimeOf(string path)
        {
            return Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(System.IO.Path.GetExtension(path).TrimStart('.').ToLowerInvariant());
        }

        /// <summary>A document's row: document_id ("primary:{name}"), _display_name, _size, mime_type; null for other Uris.</summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            if (uri?.Scheme != "content")
                return null;
            string path = Phone.PathOf(uri);
            if (path == null)
                return null;
            var row = new Dictionary<string, object>
            {
                ["document_id"] = "primary:" + System.IO.Path.GetFileName(path),
                ["_display_name"] = System.IO.Path.GetFileName(path),
                ["_size"] = new FileInfo(path).Length,
                ["mime_type"] = MimeOf(path)
            };
            var columns = projection ?? row.Keys.ToArray();
            return new Android.Database.RowCursor(columns, columns.Select(c => row.TryGetValue(c, out var v) ? v : null).ToArray());
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }

    /// <summary>Answers from the app's Properties/AndroidManifest.xml.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Phone.Manifest.Package)
                throw new NameNotFoundException(packageName);
            // The flags are ignored and only the version name and code are filled, whereas Android
            // fills further fields, such as activities or permissions, when the flags ask for
            // them.
            return new PackageInfo { VersionName = Phone.Manifest.VersionName, VersionCode = Phone.Manifest.VersionCode };
        }

        public class NameNotFoundException : Java.Lang.Throwable
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal Resources()
        {
        }

        ResourceTable Table => Phone.Res;

        string Name(int id, string kind)
        {
            return Table.NameOf(id, kind) ?? throw new NotFoundException(kind + " resource ID #0x" + id.ToString("x"));
        }

        public string GetString(int id)
        {
            string name = Name(id, "String");
            return Table.String(name) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x") + " (" + name + ") has no value in Resources/values");
        }

        public int GetInteger(int id)
        {
            string name = Name(id, "Integer");
            return Table.Integer(name) ?? throw new NotFoundException("Integer resource ID #0x" + id.ToString("x") + " (" + name + ") has no value");
        }

        internal int ColorValue(int id)
        {
            string name = Name(id, "Color");
            return Table.Color(name) ?? throw new NotFoundException("Color resource ID #0x" + id.ToString("x") + " (" + name + ") has no value");
        }

        public Color GetColor(int id)
        {
            return new Color(ColorValue(id));
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>Assets are only handed to Typeface.CreateFromAsset, which is inert.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
    }
}
