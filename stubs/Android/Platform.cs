// Stand-in for smaller parts of the Android platform (Mono.Android cannot be had on this machine): Android.OS,
// Android.Net, Android.Database, Android.Provider, Android.Media, Android.Telephony, Android.Util,
// Android.Icu.Text, the Manifest and Resource constants. Plain managed code with only the members the app uses;
// what only draws, vibrates or logs is inert.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.StandIn;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string Internet = "android.permission.INTERNET";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
        }
    }

    /// <summary>The platform's own resources (android.R).</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleListItem2 = 17367044;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public static class Id
        {
            public const int Content = 16908290;
            public const int Text1 = 16908308;
        }
    }
}

namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28
    }

    /// <summary>An emulator-like Android 9 device.</summary>
    public static class Build
    {
        public static string Manufacturer => "Google";

        public static string Model => "Android SDK built for x86";

        public static string Brand => "google";

        public static string Device => "generic_x86";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;

            public static string Release => "9";
        }
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>(StringComparer.Ordinal);

        public Bundle()
        {
        }

        public Bundle(Bundle b)
        {
            if (b != null)
                PutAll(b);
        }

        public int Size() => map.Count;

        public bool IsEmpty => map.Count == 0;

        public ICollection<string> KeySet() => map.Keys.ToList();

        public bool ContainsKey(string key) => key != null && map.ContainsKey(key);

        public void Remove(string key) => map.Remove(key);

        public void Clear() => map.Clear();

        public void PutAll(Bundle bundle)
        {
            foreach (var kv in bundle.map)
                map[kv.Key] = kv.Value;
        }

        T Read<T>(string key, T defaultValue)
        {
            return key != null && map.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        }

        public void PutString(string key, string value) => map[key] = value;

        public string GetString(string key) => Read<string>(key, null);

        public string GetString(string key, string defaultValue) => key != null && map.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public void PutStringArray(string key, string[] value) => map[key] = value;

        public string[] GetStringArray(string key) => Read<string[]>(key, null);

        public void PutInt(string key, int value) => map[key] = value;

        public int GetInt(string key) => Read(key, 0);

        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);

        public void PutLong(string key, long value) => map[key] = value;

        public long GetLong(string key) => Read(key, 0L);

        public long GetLong(string key, long defaultValue) => Read(key, defaultValue);

        public void PutBoolean(string key, bool value) => map[key] = value;

        public bool GetBoolean(string key) => Read(key, false);

        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);

        public void PutDouble(string key, double value) => map[key] = value;

        public double GetDouble(string key) => Read(key, 0.0);

        public void PutBundle(string key, Bundle value) => map[key] = value;

        public Bundle GetBundle(string key) => Read<Bundle>(key, null);

        public void PutParcelable(string key, IParcelable value) => map[key] = value;

        public Java.Lang.Object GetParcelable(string key) => Read<IParcelable>(key, null) as Java.Lang.Object;

        /// <summary>Any value, wrapped as a Java object (strings keep their text; a Bitmap stays a Bitmap).</summary>
        public Java.Lang.Object Get(string key) => key != null && map.TryGetValue(key, out var v) ? Java.Lang.Object.Wrap(v) : null;

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", map.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
        }
    }

    public class Looper : Java.Lang.Object
    {
        Looper()
        {
        }

        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => Phone.Queue.IsUiThread ? MainLooper : null;
    }

    /// <summary>Posts to the one UI queue; delays run on the virtual clock (Phone.Wait advances it).</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            Phone.Queue.Post(action, 0, this);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Phone.Queue.Post(action, delayMillis, this);
            return true;
        }

        public void RemoveCallbacks(Action action)
        {
            Phone.Queue.Remove(this, action);
        }

        public void RemoveCallbacksAndMessages(Java.Lang.Object token)
        {
            Phone.Queue.Remove(this, null);
        }
    }

    public static class SystemClock
    {
        public static long CurrentThreadTimeMillis() => (long)System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime.TotalMilliseconds;

        public static long ElapsedRealtime() => Phone.Now;

        public static long UptimeMillis() => Phone.Now;
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryPictures = "Pictures";
        public const string MediaMounted = "mounted";

        /// <summary>dataDir/external: the phone's shared storage.</summary>
        public static Java.IO.File ExternalStorageDirectory => Phone.DataFolder("external");

        public static string ExternalStorageState => MediaMounted;

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Phone.DataFolder("external/" + type);
    }

    /// <summary>Policies are inert.</summary>
    public sealed class StrictMode : Java.Lang.Object
    {
        StrictMode()
        {
        }

        public static void SetVmPolicy(VmPolicy policy)
        {
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            VmPolicy()
            {
            }

            public sealed class Builder : Java.Lang.Object
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }
    }

    public class VibrationEffect : Java.Lang.Object
    {
        public const int DefaultAmplitude = -1;

        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect();
    }

    /// <summary>Inert: nothing vibrates.</summary>
    public class Vibrator : Java.Lang.Object
    {
        public bool HasVibrator => true;

        public void Vibrate(long milliseconds)
        {
        }

        public void Vibrate(VibrationEffect effect)
        {
        }
    }
}

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
            int colon = text.IndexOf(':');
            int firstSlash = text.IndexOf('/');
            if (colon > 0 && (firstSlash < 0 || colon < firstSlash))
            {
                Scheme = text.Substring(0, colon);
                SchemeSpecificPart = text.Substring(colon + 1);
            }
            else
            {
                SchemeSpecificPart = text;
            }
            string rest = SchemeSpecificPart;
            int hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                Fragment = rest.Substring(hash + 1);
                rest = rest.Substring(0, hash);
                SchemeSpecificPart = rest;
            }
            int q = rest.IndexOf('?');
            if (q >= 0)
            {
                Query = rest.Substring(q + 1);
                rest = rest.Substring(0, q);
            }
            if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                int slash = rest.IndexOf('/', 2);
                Authority = slash < 0 ? rest.Substring(2) : rest.Substring(2, slash - 2);
                Path = slash < 0 ? "" : System.Uri.UnescapeDataString(rest.Substring(slash));
            }
            else if (Scheme == null || rest.StartsWith("/", StringComparison.Ordinal))
            {
                Path = System.Uri.UnescapeDataString(rest);
            }
        }

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + string.Join("/", file.AbsolutePath.Split('/').Select(System.Uri.EscapeDataString)));

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            return new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp ?? "") + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));
        }

        public string Scheme { get; }

        public string SchemeSpecificPart { get; }

        public string Authority { get; }

        public string Host => Authority?.Split('@').Last().Split(':')[0];

        public string Path { get; }

        public string Query { get; }

        public string Fragment { get; }

        public string LastPathSegment => Path?.Split('/').LastOrDefault(s => s.Length > 0);

        public IList<string> PathSegments => Path?.Split('/').Where(s => s.Length > 0).ToList() ?? new List<string>();

        public override string ToString() => text;

        public override bool Equals(object obj) => obj is Uri u && u.text == text;

        public override int GetHashCode() => text.GetHashCode();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        public bool IsConnected => true;

        public bool IsConnectedOrConnecting => true;

        public bool IsAvailable => true;

        public ConnectivityType Type => ConnectivityType.Wifi;

        public string TypeName => "WIFI";
    }

    /// <summary>Reports Phone.Network: a Wi-Fi connection, or none.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        public NetworkInfo ActiveNetworkInfo => Phone.Network ? new NetworkInfo() : null;

        public NetworkInfo GetNetworkInfo(ConnectivityType type) => Phone.Network && type == ConnectivityType.Wifi ? new NetworkInfo() : null;
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }
        string[] GetColumnNames();
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        long GetLong(int columnIndex);
        int GetInt(int columnIndex);
        bool IsNull(int columnIndex);
        void Close();
    }

    /// <summary>A cursor over one row (a picked document).</summary>
    internal sealed class RowCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly object[] row;
        int position = -1;

        public RowCursor(string[] columns, object[] row)
        {
            this.columns = columns;
            this.row = row;
        }

        public int Count => 1;

        public string[] GetColumnNames() => columns.ToArray();

        public bool MoveToFirst()
        {
            position = 0;
            return true;
        }

        public bool MoveToNext()
        {
            position++;
            return position == 0;
        }

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            int i = GetColumnIndex(columnName);
            if (i < 0)
                throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");
            return i;
        }

        object Cell(int i)
        {
            if (position != 0)
                throw new IndexOutOfRangeException("Index " + position + " requested, with a size of 1");
            return row[i];
        }

        public string GetString(int columnIndex) => Cell(columnIndex)?.ToString();

        public long GetLong(int columnIndex) => Convert.ToInt64(Cell(columnIndex) ?? 0, CultureInfo.InvariantCulture);

        public int GetInt(int columnIndex) => Convert.ToInt32(Cell(columnIndex) ?? 0, CultureInfo.InvariantCulture);

        public bool IsNull(int columnIndex) => Cell(columnIndex) == null;

        public void Close()
        {
        }
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class MediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string Size = "_size";
            public const string MimeType = "mime_type";
        }
    }

    public static class OpenableColumns
    {
        public const string DisplayName = "_display_name";
        public const string Size = "_size";
    }

    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";
    }
}

namespace Android.Media
{
    public enum RingtoneType
    {
        Ringtone = 1,
        Notification = 2,
        Alarm = 4,
        All = 7
    }

    public class RingtoneManager : Java.Lang.Object
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : type == RingtoneType.Alarm ? "alarm_alert" : "ringtone"));
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>What an emulator answers.</summary>
        public string DeviceId => "000000000000000";
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
    }

    /// <summary>Inert: the log goes nowhere.</summary>
    public static class Log
    {
        public static int Debug(string tag, string msg) => 0;

        public static int Info(string tag, string msg) => 0;

        public static int Warn(string tag, string msg) => 0;

        public static int Error(string tag, string msg) => 0;

        public static int Verbose(string tag, string msg) => 0;
    }
}

namespace Android.Icu.Text
{
    /// <summary>Java date patterns (yyyy MM dd HH mm ss SSS a EEE ...) formatted with .NET.</summary>
    public class SimpleDateFormat : Java.Lang.Object
    {
        readonly string pattern;

        public SimpleDateFormat(string pattern)
        {
            this.pattern = pattern;
        }

        public string Format(Java.Util.Date date)
        {
            return date.Utc.ToLocalTime().ToString(ToDotNet(pattern), CultureInfo.InvariantCulture);
        }

        static string ToDotNet(string java)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < java.Length; i++)
            {
                char c = java[i];
                if (c == '\'')
                {
                    int end = java.IndexOf('\'', i + 1);
                    if (end < 0)
                        end = java.Length;
                    sb.Append('\'').Append(java, i + 1, end - i - 1).Append('\'');
                    i = end;
                    continue;
                }
                int run = 1;
                while (i + run < java.Length && java[i + run] == c)
                    run++;
                string token = java.Substring(i, run);
                i += run - 1;
                switch (c)
                {
                    case 'y': sb.Append(run == 2 ? "yy" : "yyyy"); break;
                    case 'M': sb.Append(token.Length > 4 ? "MMMM" : token); break;
                    case 'd': case 'H': case 'h': case 'm': case 's': sb.Append(token); break;
                    case 'S': sb.Append(new string('f', Math.Min(run, 7))); break;
                    case 'a': sb.Append("tt"); break;
                    case 'E': sb.Append(run >= 4 ? "dddd" : "ddd"); break;
                    case 'z': case 'Z': sb.Append("zzz"); break;
                    default:
                        if (char.IsLetter(c))
                            sb.Append('\'').Append(token).Append('\'');
                        else
                            foreach (char ch in token)
                                sb.Append(ch == '%' || ch == '\\' || ch == '"' || ch == ':' || ch == '/' ? "\\" + ch : ch.ToString());
                        break;
                }
            }
            return sb.ToString();
        }
    }
}

// Namespaces the app imports without using a type from them; each needs one type to exist.
namespace Android.Appwidget
{
    public class AppWidgetManager : Java.Lang.Object
    {
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
    }
}

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
    }
}

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
    }
}

namespace Android.Speech
{
    public class RecognizerIntent : Java.Lang.Object
    {
    }
}

namespace Android.Speech.Tts
{
    public class TextToSpeech : Java.Lang.Object
    {
    }
}

namespace Android.Transitions
{
    public class TransitionManager : Java.Lang.Object
    {
    }
}
