// Stand-in for Firebase (App, Analytics, Remote Config), Google Play Services tasks (Android.Gms.Tasks),
// Crashlytics and Fabric, which cannot be had on this machine. Remote Config answers fetches with success from
// server values the host sets (Phone.SetRemoteConfig) and falls back to the app's defaults; analytics and crash
// reporting are inert (logged exceptions are kept in Phone.Logged for the host).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.StandIn;

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener : Android.Runtime.IJavaObject
    {
        void OnComplete(Task task);
    }

    /// <summary>A finished task; listeners are called on the UI queue, as Play Services calls them on the main thread.</summary>
    public abstract class Task : Java.Lang.Object
    {
        public abstract bool IsSuccessful { get; }

        public abstract Task AddOnCompleteListener(IOnCompleteListener listener);
    }

    internal sealed class DoneTask : Task
    {
        public override bool IsSuccessful => true;

        public override Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            Phone.Queue.Post(() => listener.OnComplete(this));
            return this;
        }
    }
}

namespace Android.StandIn
{
    public static partial class Phone
    {
        /// <summary>A Remote Config value on the "server": the next Fetch then ActivateFetched makes it active.</summary>
        public static void SetRemoteConfig(string key, string value)
        {
            Firebase.RemoteConfig.FirebaseRemoteConfig.SetServerValue(key, value);
        }
    }
}

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp InitializeApp(Context context) => new FirebaseApp();
    }
}

namespace Firebase.Analytics
{
    /// <summary>Inert: events go nowhere.</summary>
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        FirebaseAnalytics()
        {
        }

        public static FirebaseAnalytics GetInstance(Context context) => new FirebaseAnalytics();

        public void SetUserId(string id)
        {
        }

        public void LogEvent(string name, Bundle parameters)
        {
        }

        public static class Param
        {
            public const string ItemId = "item_id";
            public const string ItemName = "item_name";
        }
    }
}

namespace Firebase.RemoteConfig
{
    /// <summary>Settings change nothing here.</summary>
    public class FirebaseRemoteConfigSettings : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder SetDeveloperModeEnabled(bool enabled)
            {
                return this;
            }

            public FirebaseRemoteConfigSettings Build() => new FirebaseRemoteConfigSettings();
        }
    }

    public class FirebaseRemoteConfig : Java.Lang.Object
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, string> server = new Dictionary<string, string>();
        static FirebaseRemoteConfig instance;

        readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        Dictionary<string, string> active = new Dictionary<string, string>();
        Dictionary<string, string> fetched;

        FirebaseRemoteConfig()
        {
        }

        public static FirebaseRemoteConfig Instance
        {
            get
            {
                lock (gate)
                    return instance ?? (instance = new FirebaseRemoteConfig());
            }
        }

        internal static void SetServerValue(string key, string value)
        {
            lock (gate)
            {
                if (value == null)
                    server.Remove(key);
                else
                    server[key] = value;
            }
        }

        internal static void ResetAll()
        {
            lock (gate)
            {
                server.Clear();
                instance = null;
            }
        }

        public void SetDefaults(IDictionary<string, Java.Lang.Object> values)
        {
            lock (gate)
            {
                defaults.Clear();
                foreach (var kv in values)
                    defaults[kv.Key] = kv.Value?.ToString();
            }
        }

        public void SetConfigSettings(FirebaseRemoteConfigSettings settings)
        {
        }

        public Android.Gms.Tasks.Task Fetch() => Fetch(43200);

        /// <summary>Copies the server values; the task succeeds (listeners run on the UI queue).</summary>
        public Android.Gms.Tasks.Task Fetch(long cacheExpirationSeconds)
        {
            lock (gate)
                fetched = new Dictionary<string, string>(server);
            return new Android.Gms.Tasks.DoneTask();
        }

        /// <summary>True when the fetched values differ from the active ones; they become active.</summary>
        public bool ActivateFetched()
        {
            lock (gate)
            {
                if (fetched == null)
                    return false;
                bool differs = fetched.Count != active.Count || fetched.Any(kv => !active.TryGetValue(kv.Key, out var v) || v != kv.Value);
                if (differs)
                    active = fetched;
                fetched = null;
                return differs;
            }
        }

        /// <summary>The active value, else the default, else "".</summary>
        public string GetString(string key)
        {
            lock (gate)
            {
                if (active.TryGetValue(key, out var v))
                    return v;
                return defaults.TryGetValue(key, out var d) && d != null ? d : "";
            }
        }
    }
}

namespace Fabric
{
    public abstract class Kit : Java.Lang.Object
    {
    }

    public class Fabric : Java.Lang.Object
    {
        public static Fabric With(Context context, params Kit[] kits) => new Fabric();
    }
}

namespace Crashlytics
{
    /// <summary>Inert crash reporting; LogException keeps the exception in Phone.Logged for the host.</summary>
    public class Crashlytics : Fabric.Kit
    {
        public static void HandleManagedExceptions(bool handle)
        {
        }

        public static void SetUserIdentifier(string identifier)
        {
        }

        public static void SetString(string key, string value)
        {
        }

        public static void Log(int priority, string tag, string msg)
        {
        }

        public static void LogException(Java.Lang.Throwable throwable)
        {
            Phone.Log(throwable?.InnerException ?? throwable);
        }
    }
}

namespace Android.InputMethodServices
{
    public class Keyboard : Java.Lang.Object
    {
        public Keyboard(Context context, int xmlLayoutResId)
        {
            XmlLayoutResId = xmlLayoutResId;
        }

        internal int XmlLayoutResId { get; }
    }

    /// <summary>A keypad view; a key press (the host's, or the app's) raises Key with its code.</summary>
    public class KeyboardView : Android.Views.View
    {
        public KeyboardView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Keyboard Keyboard { get; set; }

        public event EventHandler<KeyEventArgs> Key;

        internal void Press(Android.Views.Keycode code)
        {
            Key?.Invoke(this, new KeyEventArgs(code));
        }

        public new class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(Android.Views.Keycode primaryCode)
            {
                PrimaryCode = primaryCode;
            }

            public Android.Views.Keycode PrimaryCode { get; }
        }
    }
}
