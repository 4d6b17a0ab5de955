// Stand-in for the Android platform (Mono.Android cannot be had on this machine): the phone itself - the
// activity stack, windows, broadcasts, pickers and everything the host (stubs/Device, the tests) drives or
// reads. The app never calls this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    public static partial class Phone
    {
        internal sealed class ManifestInfo
        {
            public string Package = "";
            public string VersionName;
            public int VersionCode;
        }

        static readonly object gate = new object();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<string> toasts = new List<string>();
        static readonly List<Notification> newNotifications = new List<Notification>();
        static readonly Dictionary<int, Notification> notifications = new Dictionary<int, Notification>();
        static readonly List<Intent> external = new List<Intent>();
        static readonly Dictionary<string, string> contentFiles = new Dictionary<string, string>();
        static (Intent Intent, int Code, object Target)? pending;
        static bool homed;
        static bool network = true;
        static string dataDir;

        internal static UiQueue Queue = new UiQueue();
        internal static ResourceTable Res = new ResourceTable(new Type[0], null);
        internal static Android.Content.Res.Resources AppResources = new Android.Content.Res.Resources();
        internal static Application AppContext;
        internal static ManifestInfo Manifest = new ManifestInfo();
        internal static Assembly AppAssembly;
        internal static Type[] AppTypes = new Type[0];
        internal static readonly BroadcastRegistry Broadcasts = new BroadcastRegistry();

        /// <summary>Exceptions that escaped a UI item (on a phone they would close the app).</summary>
        public static List<Exception> Crashes { get; } = new List<Exception>();

        /// <summary>Exceptions the app handed to Crashlytics.LogException (its caught-and-logged errors).</summary>
        public static List<Exception> Logged { get; } = new List<Exception>();

        /// <summary>The phone's language setting, read by Java.Util.Locale.Default.</summary>
        public static string Locale { get; set; } = "en-US";

        // ---- start, queue ----

        public static void Boot(Assembly app, string appDir, string dataDir)
        {
            if (AppAssembly != null)
                Reset(false);
            AppAssembly = app;
            try
            {
                AppTypes = app.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                AppTypes = e.Types.Where(t => t != null).ToArray();
            }
            Phone.dataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(Phone.dataDir);
            Queue.UiThread = System.Threading.Thread.CurrentThread;
            Res = new ResourceTable(AppTypes, appDir);
            AppResources = new Android.Content.Res.Resources();
            Manifest = ReadManifest(Path.Combine(appDir ?? ".", "Properties", "AndroidManifest.xml"), app);
            AppContext = new Application();
        }

        static ManifestInfo ReadManifest(string path, Assembly app)
        {
            var info = new ManifestInfo { Package = app?.GetName().Name?.ToLowerInvariant() ?? "" };
            if (!File.Exists(path))
                return info;
            var root = XDocument.Load(path).Root;
            info.Package = (string)root.Attribute("package") ?? info.Package;
            info.VersionName = (string)root.Attribute(ResourceTable.AndroidNs + "versionName");
            int.TryParse((string)root.Attribute(ResourceTable.AndroidNs + "versionCode"), out info.VersionCode);
            return info;
        }

        /// <summary>Starts the activity whose [Activity] has MainLauncher = true, then drains.</summary>
        public static void Launch()
        {
            var type = AppTypes.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity has [Activity(MainLauncher = true)]");
            var intent = new Intent(AppContext, type);
            intent.AddFlags(ActivityFlags.NewTask);
            Queue.Post(() => Launch(intent, null, -1));
            Drain();
        }

        public static void Drain()
        {
            Queue.Drain();
        }

        public static void Wait(int ms)
        {
            Queue.Wait(ms);
        }

        /// <summary>Runs an action now on the calling thread as a UI item.</summary>
        public static void Run(Action action)
        {
            Queue.Run(action);
        }

        /// <summary>Virtual milliseconds since the first boot.</summary>
        public static long Now => Queue.Now;

        internal static void Crash(Exception e)
        {
            if (e is System.Reflection.TargetInvocationException t && t.InnerException != null)
                e = t.InnerException;
            lock (Crashes)
                Crashes.Add(e);
            if (Environment.GetEnvironmentVariable("ANDROID_STANDIN_VERBOSE") != null)
                Console.Error.WriteLine("[android] uncaught: " + e);
        }

        internal static void Log(Exception e)
        {
            lock (Logged)
                Logged.Add(e);
            if (Environment.GetEnvironmentVariable("ANDROID_STANDIN_VERBOSE") != null)
                Console.Error.WriteLine("[android] logged: " + e);
        }

        /// <summary>Clears activities, dialogs, toasts, notifications, queue, receivers, jobs, pickers and remote
        /// config; wipeData also deletes the data folder's contents (preferences and files).</summary>
        public static void Reset(bool wipeData)
        {
            lock (gate)
            {
                stack.Clear();
                dialogs.Clear();
                toasts.Clear();
                newNotifications.Clear();
                notifications.Clear();
                external.Clear();
                contentFiles.Clear();
                pending = null;
                homed = false;
                network = true;
            }
            Queue.Clear();
            Broadcasts.Clear();
            Android.App.Job.JobScheduler.Instance.Clear();
            Firebase.RemoteConfig.FirebaseRemoteConfig.ResetAll();
            PreferenceStore.Forget();
            lock (Crashes)
                Crashes.Clear();
            lock (Logged)
                Logged.Clear();
            if (wipeData && dataDir != null && Directory.Exists(dataDir))
            {
                foreach (var d in Directory.GetDirectories(dataDir))
                    Directory.Delete(d, true);
                foreach (var f in Directory.GetFiles(dataDir))
                    File.Delete(f);
            }
        }

        internal static Java.IO.File DataFolder(string sub)
        {
            if (dataDir == null)
                throw new InvalidOperationException("Phone.Boot has not run");
            string path = Path.Combine(dataDir, sub);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        // ---- activities ----

        public static Activity CurrentActivity
        {
            get
            {
                lock (gate)
                    return stack.LastOrDefault();
            }
        }

        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (gate)
                    return stack.ToList();
            }
        }

        public static View RootView(Activity activity)
        {
            return activity?.Decor;
        }

        internal static bool InForeground
        {
            get
            {
                var top = CurrentActivity;
                return !homed && top != null && top.State == Activity.Life.Resumed;
            }
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode, object resultTarget)
        {
            if (intent == null)
                throw new ArgumentNullException(nameof(intent));
            if (intent.ComponentType != null)
            {
                if (!typeof(Activity).IsAssignableFrom(intent.ComponentType))
                    throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.ComponentType.FullName);
                // Any Activity subclass starts here, with or without an entry in the manifest;
                // Android throws ActivityNotFoundException for an activity the manifest does not
                // declare.
                Queue.Post(() => Launch(intent, requestCode >= 0 ? resultTarget : null, requestCode));
                return;
            }
            var inner = intent.Inner;
            if (requestCode >= 0 && IsPicker(inner))
            {
                lock (gate)
                    pending = (intent, requestCode, resultTarget);
                Queue.Post(() =>
                {
                    var top = CurrentActivity;
                    if (top != null && top.State == Activity.Life.Resumed)
                    {
                        top.PerformPause();
                        top.PerformStop();
                    }
                });
                return;
            }
            // An implicit intent that is not a picker request is only recorded for
            // TakeExternalIntents: no other app opens, the caller stays resumed and nothing
            // throws, whereas Android hands the intent to another app that covers this one, or
            // throws ActivityNotFoundException when no app handles it.
            lock (gate)
                external.Add(intent);
        }

        static bool IsPicker(Intent intent)
        {
            switch (intent.Action)
            {
                case Intent.ActionGetContent:
                case Intent.ActionOpenDocument:
                case "android.intent.action.PICK":
                case Android.Provider.MediaStore.ActionImageCapture:
                    return true;
                default:
                    return false;
            }
        }

        static bool NoHistory(Activity a)
        {
            return a.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true
                || (a.Intent != null && (a.Intent.Flags & ActivityFlags.NoHistory) != 0);
        }

        static void Launch(Intent intent, object resultTarget, int requestCode)
        {
            var type = intent.ComponentType;
            Activity caller;
            var cleared = new List<Activity>();
            lock (gate)
            {
                caller = stack.LastOrDefault();
                if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0)
                {
                    cleared.AddRange(stack);
                }
                else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                {
                    int at = stack.FindLastIndex(a => a.GetType() == type && !a.IsFinishing);
                    if (at >= 0)
                        cleared.AddRange(stack.Skip(at));
                }
            }
            homed = false;
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.ResultTarget = resultTarget;
            activity.ResultRequest = requestCode;
            if (caller != null && caller.State == Activity.Life.Resumed)
                caller.PerformPause();
            lock (gate)
                stack.Add(activity);
            activity.PerformCreate();
            if (!activity.IsFinishing)
            {
                activity.PerformStart(false);
                if (!activity.IsFinishing)
                    activity.PerformResume();
            }
            foreach (var a in cleared)
            {
                a.IsFinishing = true;
                Destroy(a);
            }
            if (caller != null && !cleared.Contains(caller) && !caller.IsFinishing)
            {
                if (NoHistory(caller))
                {
                    caller.IsFinishing = true;
                    Destroy(caller);
                }
                else if (caller.State == Activity.Life.Paused)
                {
                    caller.PerformStop();
                }
            }
            if (activity.IsFinishing)
                FinishNow(activity);
        }

        static void Destroy(Activity a)
        {
            lock (gate)
                stack.Remove(a);
            if (a.State == Activity.Life.Resumed)
                a.PerformPause();
            if (a.State == Activity.Life.Started || a.State == Activity.Life.Paused)
                a.PerformStop();
            if (a.State != Activity.Life.Destroyed)
                a.PerformDestroy();
            List<Dialog> leaked;
            lock (gate)
                leaked = dialogs.Where(d => d.Context == a).ToList();
            foreach (var d in leaked)
                d.Dismiss();
        }

        internal static void Finish(Activity a)
        {
            if (a.IsFinishing)
                return;
            a.IsFinishing = true;
            Queue.Post(() => FinishNow(a));
        }

        internal static void FinishAffinity()
        {
            List<Activity> all;
            lock (gate)
                all = stack.ToList();
            all.Reverse();
            foreach (var a in all)
                Finish(a);
        }

        static void FinishNow(Activity a)
        {
            Activity top;
            lock (gate)
            {
                if (!stack.Contains(a))
                    return;
                top = stack.Last();
            }
            if (a != top)
            {
                Destroy(a);
                return;
            }
            if (a.State == Activity.Life.Resumed)
                a.PerformPause();
            Activity next;
            lock (gate)
            {
                stack.Remove(a);
                next = stack.LastOrDefault();
            }
            if (next != null && !homed)
            {
                if (next.State == Activity.Life.Stopped)
                    next.PerformStart(true);
                if (a.ResultTarget != null)
                    Deliver(a.ResultTarget, a.ResultRequest, Result.Canceled, null);
                if (next.State != Activity.Life.Resumed)
                    next.PerformResume();
            }
            Destroy(a);
        }

        static void Deliver(object target, int requestCode, Result result, Intent data)
        {
            var activity = target as Activity ?? (target as Android.Support.V4.App.Fragment)?.Activity;
            activity?.DeliverResult(target, requestCode, result, data);
        }

        internal static void RequestPermissions(Activity activity, object target, string[] permissions, int requestCode)
        {
            // Every requested permission comes back granted on a later queue turn and no
            // permission dialog appears, unlike Android, which asks the user and can report
            // Permission.Denied.
            Queue.Post(() => activity.DeliverPermissions(target, requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()));
        }

        /// <summary>The app goes to the background (OnPause, OnStop).</summary>
        public static void Home()
        {
            Run(() =>
            {
                homed = true;
                var top = CurrentActivity;
                if (top == null)
                    return;
                if (top.State == Activity.Life.Resumed)
                    top.PerformPause();
                if (top.State == Activity.Life.Paused)
                    top.PerformStop();
            });
        }

        /// <summary>The app comes back to the foreground (OnRestart, OnStart, OnResume).</summary>
        public static void Return()
        {
            Run(() =>
            {
                homed = false;
                var top = CurrentActivity;
                if (top == null)
                    return;
                if (top.State == Activity.Life.Stopped)
                    top.PerformStart(true);
                if (top.State != Activity.Life.Resumed)
                    top.PerformResume();
            });
        }

        /// <summary>The back key: cancels the top dialog when it can be cancelled, else goes to the activity.</summary>
        public static void Back()
        {
            Run(() =>
            {
                var dialog = Dialogs.LastOrDefault();
                if (dialog != null)
                {
                    dialog.BackPressed();
                    return;
                }
                var top = CurrentActivity;
                if (top == null)
                    return;
                top.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back));
                top.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back));
            });
        }

        // ---- dialogs, toasts, notifications, other apps ----

        /// <summary>The showing dialogs of the current activity (or of no activity), oldest first; a dialog of an
        /// activity that another one covers is not on screen.</summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                var top = CurrentActivity;
                lock (gate)
                    return dialogs.Where(d => d.IsShowing && (d.Context == top || !(d.Context is Activity))).ToList();
            }
        }

        /// <summary>The root of the window on top (the top dialog's, else the current activity's): the only one that
        /// takes touches and keys.</summary>
        internal static View TopWindow => Dialogs.LastOrDefault()?.Window.DecorView ?? CurrentActivity?.Decor;

        internal static void DialogShown(Dialog d)
        {
            lock (gate)
            {
                dialogs.Remove(d);
                dialogs.Add(d);
            }
        }

        internal static void DialogGone(Dialog d)
        {
            lock (gate)
                dialogs.Remove(d);
        }

        public static string DialogTitle(Dialog d) => d.TitleText;

        public static string DialogMessage(Dialog d) => d.MessageText;

        /// <summary>Texts of the buttons set with SetButton, SetButton2, SetButton3 (in that order).</summary>
        public static IReadOnlyList<string> DialogButtons(Dialog d)
        {
            return new[] { Dialog.Positive, Dialog.Negative, Dialog.Neutral }.Where(d.Buttons.ContainsKey).Select(w => d.Buttons[w].Text).ToList();
        }

        /// <summary>The custom view (SetView or SetContentView), or null.</summary>
        public static View DialogView(Dialog d) => d.CustomView;

        internal static void ToastShown(string text)
        {
            lock (gate)
                toasts.Add(text);
        }

        public static List<string> TakeToasts()
        {
            lock (gate)
            {
                var list = toasts.ToList();
                toasts.Clear();
                return list;
            }
        }

        internal static void NotificationPosted(int id, Notification n)
        {
            lock (gate)
            {
                if (n == null)
                {
                    notifications.Remove(id);
                    return;
                }
                notifications[id] = n;
                newNotifications.Add(n);
            }
        }

        public static List<Notification> TakeNotifications()
        {
            lock (gate)
            {
                var list = newNotifications.ToList();
                newNotifications.Clear();
                return list;
            }
        }

        public static string NotificationTitle(Notification n) => n.Title;

        public static string NotificationText(Notification n) => n.Text;

        public static List<Intent> TakeExternalIntents()
        {
            lock (gate)
            {
                var list = external.ToList();
                external.Clear();
                return list;
            }
        }

        /// <summary>"action data type" of an intent (a chooser shows the intent it wraps).</summary>
        public static string Describe(Intent intent)
        {
            var i = intent.Inner;
            return string.Join(" ", new[] { i.Action, i.Data?.ToString(), i.Type }.Where(s => !string.IsNullOrEmpty(s)));
        }

        // ---- network, pickers ----

        /// <summary>What ConnectivityManager reports; changing it sends the connectivity broadcast.</summary>
        public static bool Network
        {
            get => network;
            set
            {
                if (network == value)
                    return;
                network = value;
                Run(() => Broadcasts.Send(new Intent(Android.Net.ConnectivityManager.ConnectivityAction)));
            }
        }

        /// <summary>The picker or camera intent waiting for Choose, or null.</summary>
        public static Intent PendingRequest
        {
            get
            {
                lock (gate)
                    return pending?.Intent;
            }
        }

        /// <summary>Answers the pending picker (a content Uri for the file) or camera (a Bitmap of the file's bytes).</summary>
        public static bool Choose(string path)
        {
            (Intent Intent, int Code, object Target) request;
            lock (gate)
            {
                if (pending == null)
                    return false;
                request = pending.Value;
                pending = null;
            }
            string full = Path.GetFullPath(path);
            var data = new Intent();
            if (request.Intent.Inner.Action == Android.Provider.MediaStore.ActionImageCapture)
            {
                // The whole file becomes the Bitmap in the "data" extra, whereas Android's camera
                // puts only a small thumbnail there when no output Uri is given.
                data.PutExtra("data", new Android.Graphics.Bitmap(File.ReadAllBytes(full)));
            }
            else
            {
                string uri;
                lock (gate)
                {
                    uri = "content://com.android.providers.downloads.documents/document/" + (contentFiles.Count + 1);
                    contentFiles[uri] = full;
                }
                data.SetData(Android.Net.Uri.Parse(uri));
            }
            Answer(request, Result.Ok, data);
            return true;
        }

        /// <summary>Answers the pending picker or camera with Result.Canceled.</summary>
        public static bool Cancel()
        {
            (Intent Intent, int Code, object Target) request;
            lock (gate)
            {
                if (pending == null)
                    return false;
                request = pending.Value;
                pending = null;
            }
            Answer(request, Result.Canceled, null);
            return true;
        }

        static void Answer((Intent Intent, int Code, object Target) request, Result result, Intent data)
        {
            Run(() =>
            {
                var top = CurrentActivity;
                if (top != null && top.State == Activity.Life.Stopped && !homed)
                    top.PerformStart(true);
                Deliver(request.Target, request.Code, result, data);
                if (top != null && !homed && top.State != Activity.Life.Resumed && !top.IsFinishing)
                    top.PerformResume();
            });
        }

        /// <summary>The file behind a file:// Uri or a content Uri the picker handed out.</summary>
        internal static string PathOf(Android.Net.Uri uri)
        {
            if (uri == null)
                return null;
            if (uri.Scheme == "file")
                return uri.Path;
            lock (gate)
                return contentFiles.TryGetValue(uri.ToString(), out var p) ? p : null;
        }

        // ---- system services ----

        internal static Java.Lang.Object SystemService(Context context, string name)
        {
            switch (name)
            {
                case Context.InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case Context.NotificationService: return NotificationManager.Instance;
                case Context.JobSchedulerService: return Android.App.Job.JobScheduler.Instance;
                case Context.TelephonyService: return new Android.Telephony.TelephonyManager();
                case Context.ConnectivityService: return new Android.Net.ConnectivityManager();
                case Context.ActivityService: return new ActivityManager();
                // Any other service name gives null in this stub, including services such as the
                // window, alarm or location service that Android does provide.
                default: return null;
            }
        }

        // ---- resources ----

        /// <summary>The resource name of an id ("btn_login"), or null.</summary>
        public static string NameOf(int id) => Res.Find(id).Name;

        public static int IdOf(string kind, string name) => Res.IdOf(kind, name);

        /// <summary>The value of a string resource, or null.</summary>
        public static string StringValue(string name) => Res.String(name);
    }

    /// <summary>Receivers registered at run time, plus the app's BroadcastReceiver classes carrying [IntentFilter].</summary>
    internal sealed class BroadcastRegistry
    {
        readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> registered = new List<(Context, BroadcastReceiver, IntentFilter)>();

        public void Register(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (registered)
                registered.Add((context, receiver, filter));
        }

        public void Unregister(BroadcastReceiver receiver)
        {
            lock (registered)
            {
                if (registered.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
            }
        }

        public void Clear()
        {
            lock (registered)
                registered.Clear();
        }

        public void Send(Intent intent)
        {
            List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> targets;
            lock (registered)
                targets = registered.Where(r => r.Filter != null && r.Filter.HasAction(intent.Action)).ToList();
            foreach (var t in targets)
                Phone.Queue.Post(() => t.Receiver.OnReceive(t.Context, intent));
            foreach (var type in Phone.AppTypes)
            {
                if (!typeof(BroadcastReceiver).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                if (!type.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions != null && f.Actions.Contains(intent.Action)))
                    continue;
                Phone.Queue.Post(() => ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Phone.AppContext, intent));
            }
        }
    }
}
