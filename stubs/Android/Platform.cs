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
        }
    }

    /// <summary>The platform's own resources (android.R).</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        internal static class Id
        {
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
        O = 26,
        P = 28
    }

    /// <summary>An emulator-like Android 9 device.</summary>
    public static class Build
    {
        public static string Manufacturer => "Google";

        public static class VERSION
        {
            /// <summary>
            /// Fixed, as is Manufacturer; a real device reports its own values.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>(StringComparer.Ordinal);

        internal void PutAll(Bundle bundle)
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

        internal void PutStringArray(string key, string[] value) => map[key] = value;

        public void PutLong(string key, long value) => map[key] = value;

        public long GetLong(string key) => Read(key, 0L);

        public void PutInt(string key, int value) => map[key] = value;

        public int GetInt(string key) => Read(key, 0);

        public bool ContainsKey(string key) => key != null && map.ContainsKey(key);

        internal void PutParcelable(string key, IParcelable value) => map[key] = value;

        /// <summary>Any value, wrapped as a Java object (strings keep their text; a Bitmap stays a Bitmap).</summary>
        public Java.Lang.Object Get(string key) => key != null && map.TryGetValue(key, out var v) ? Java.Lang.Object.Wrap(v) : null;

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", map.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
        }
    }

    /// <summary>Posts to the one UI queue; delays run on the virtual clock (Phone.Wait advances it).</summary>
    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// Android's Handler() binds to the calling thread's Looper and throws on a thread without
        /// one; here every Handler posts to the one UI queue, whichever thread creates it.
        /// </summary>
        public Handler()
        {
        }

        /// <summary>
        /// Always true here; Android's post returns false when the looper is quitting.
        /// </summary>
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
    }

    public static class SystemClock
    {
        /// <summary>
        /// Gives the whole process's processor time, not the calling thread's CPU time that
        /// Android's currentThreadTimeMillis reports.
        /// </summary>
        public static long CurrentThreadTimeMillis() => (long)System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime.TotalMilliseconds;
    }

    public static class Environment
    {
        /// <summary>dataDir/external: the phone's shared storage.</summary>
        public static Java.IO.File ExternalStorageDirectory => Phone.DataFolder("external");
    }

    /// <summary>Policies are inert.</summary>
    public sealed class StrictMode : Java.Lang.Object
    {
        StrictMode()
        {
        }

        /// <summary>
        /// Empty: the policy is dropped, while Android installs it for the process.
        /// </summary>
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

}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
            int colon = text.IndexOf(':');
            int firstSlash = text.IndexOf('/');
            string rest = text;
            if (colon > 0 && (firstSlash < 0 || colon < firstSlash))
            {
                Scheme = text.Substring(0, colon);
                rest = text.Substring(colon + 1);
            }
            int end = rest.IndexOfAny(new[] { '?', '#' });
            if (end >= 0)
                rest = rest.Substring(0, end);
            if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                int slash = rest.IndexOf('/', 2);
                Path = slash < 0 ? "" : System.Uri.UnescapeDataString(rest.Substring(slash));
            }
            else if (Scheme == null || rest.StartsWith("/", StringComparison.Ordinal))
            {
                Path = System.Uri.UnescapeDataString(rest);
            }
        }

        /// <summary>
        /// Null throws ArgumentNullException here; Android's Uri.parse throws a
        /// NullPointerException.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + string.Join("/", file.AbsolutePath.Split('/').Select(System.Uri.EscapeDataString)));

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            return new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp ?? "") + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));
        }

        internal readonly string Scheme;

        public string Path { get; }

        public override string ToString() => text;

        public override bool Equals(object obj) => obj is Uri u && u.text == text;

        public override int GetHashCode() => text.GetHashCode();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        /// <summary>
        /// Always true, so only Phone.Network decides connectivity, whereas a real NetworkInfo
        /// reports the current state.
        /// </summary>
        public bool IsConnected => true;
    }

    /// <summary>Reports Phone.Network: a connection, or none.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        public NetworkInfo ActiveNetworkInfo => Phone.Network ? new NetworkInfo() : null;
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        bool MoveToFirst();
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        long GetLong(int columnIndex);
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

        public bool MoveToFirst()
        {
            position = 0;
            return true;
        }

        public int GetColumnIndexOrThrow(string columnName)
        {
            int i = Array.IndexOf(columns, columnName);
            if (i < 0)
                throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");
            return i;
        }

        object Cell(int i)
        {
            // Throws .NET's IndexOutOfRangeException where Android throws
            // CursorIndexOutOfBoundsException, for example when MoveToFirst was not called.
            if (position != 0)
                throw new IndexOutOfRangeException("Index " + position + " requested, with a size of 1");
            return row[i];
        }

        public string GetString(int columnIndex) => Cell(columnIndex)?.ToString();

        public long GetLong(int columnIndex) => Convert.ToInt64(Cell(columnIndex) ?? 0, CultureInfo.InvariantCulture);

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

        public static class MediaColumns
        {
            public const string DisplayName = "_display_name";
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
    }
}

namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2
    }

    public class RingtoneManager : Java.Lang.Object
    {
        /// <summary>
        /// The type argument is ignored and the notification sound URI always comes back; Android
        /// returns the default URI for the type asked.
        /// </summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse("content://settings/system/notification_sound");
        }
    }
}

namespace Android.Telephony
{
    /// <summary>
    /// DeviceId is a fixed value with no permission check; Android's getDeviceId throws
    /// SecurityException without READ_PHONE_STATE.
    /// </summary>
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>What an emulator answers.</summary>
        public string DeviceId => "000000000000000";
    }
}

namespace Android.Util
{
    /// <summary>A layout element's attributes, handed to view constructors.</summary>
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
    }

    /// <summary>Inert: the log goes nowhere.</summary>
    public static class Log
    {
        /// <summary>
        /// Returns 0, while Android returns the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string msg) => 0;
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
                    // Both become .NET's offset, such as +01:00; ICU gives z as a short zone name
                    // and Z as an offset like -0800.
                    case 'z': case 'Z': sb.Append("zzz"); break;
                    default:
                        // Pattern letters not listed above, such as k or D, come out as literal
                        // text here, where ICU formats them as fields.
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
