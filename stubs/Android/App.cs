// Stand-in for the Android platform's Android.App namespace (Mono.Android cannot be had on this machine):
// activities with their lifecycle on the phone's activity stack, the application context, dialogs kept so the
// host can list them and press their buttons, toasts, notifications and the job scheduler.
// Plain managed code with only the members the app uses.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public enum Importance
    {
        Foreground = 100,
        Cached = 400
    }

    public enum NotificationImportance
    {
        Default = 3
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public string Theme { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Label { get; set; }

        public string Permission { get; set; }
    }

    /// <summary>Declares the broadcasts (actions) a receiver, activity or service answers.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    /// <summary>Only named as a field type by the app (the support library's FragmentManager does the work).</summary>
    public class FragmentManager : Java.Lang.Object
    {
    }

    public class Application : ContextWrapper
    {
        public Application() : base(null)
        {
        }

        /// <summary>The application's context (valid after Phone.Boot).</summary>
        public static Context Context => Phone.AppContext;
    }

    public class Service : ContextWrapper
    {
        public Service() : base(null)
        {
        }
    }

    public class Activity : ContextThemeWrapper
    {
        internal enum Life
        {
            Initial,
            Created,
            Started,
            Resumed,
            Paused,
            Stopped,
            Destroyed
        }

        internal Life State = Life.Initial;
        internal object ResultTarget;
        internal int ResultRequest = -1;
        readonly Window window;
        bool backTracking;

        public Activity()
        {
            window = new Window(this);
        }

        public Intent Intent { get; set; }

        internal bool IsFinishing;

        public Window Window => window;

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public View CurrentFocus => window.Focused;

        internal DecorView Decor => window.Decor;

        public virtual void SetContentView(int layoutResID)
        {
            window.Decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, window.Decor, true);
        }

        public View FindViewById(int id)
        {
            return window.Decor.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)window.Decor.FindViewById(id);
        }

        public void RunOnUiThread(Action action)
        {
            if (Phone.Queue.IsUiThread)
                action();
            else
                Phone.Queue.Post(action);
        }

        public virtual void Finish()
        {
            Phone.Finish(this);
        }

        public void FinishAffinity()
        {
            Phone.FinishAffinity();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                backTracking = true;
                return true;
            }
            return false;
        }

        public virtual bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && backTracking)
            {
                backTracking = false;
                OnBackPressed();
                return true;
            }
            return false;
        }

        /// <summary>The focused view gets the key first, then OnKeyDown/OnKeyUp.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            var focused = window.Focused;
            if (focused != null && focused.DispatchKeyEvent(e))
                return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        /// <summary>The touched view (the host's tap) gets the event first, then OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            if (ev.Target != null && ev.Target.DispatchTouchEvent(ev))
                return true;
            return OnTouchEvent(ev);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        // Lifecycle steps the phone drives; FragmentActivity adds its fragments' steps.
        internal virtual void PerformCreate()
        {
            window.Live = true;
            State = Life.Created;
            // OnCreate always receives null here, so a recreated activity gets no saved state.
            // Android instead passes the bundle it saved when it recreates an activity.
            OnCreate(null);
        }

        internal virtual void PerformStart(bool restart)
        {
            if (restart)
                OnRestart();
            State = Life.Started;
            OnStart();
        }

        internal virtual void PerformResume()
        {
            State = Life.Resumed;
            OnResume();
        }

        internal virtual void PerformPause()
        {
            State = Life.Paused;
            OnPause();
        }

        internal virtual void PerformStop()
        {
            State = Life.Stopped;
            OnStop();
        }

        internal virtual void PerformDestroy()
        {
            State = Life.Destroyed;
            OnDestroy();
            window.Live = false;
        }

        internal virtual void DeliverResult(object target, int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

        internal virtual void DeliverPermissions(object target, int requestCode, string[] permissions, Permission[] results)
        {
            OnRequestPermissionsResult(requestCode, permissions, results);
        }
    }

    public class Dialog : Java.Lang.Object
    {
        internal const int Positive = -1;
        internal const int Negative = -2;
        internal const int Neutral = -3;

        readonly Window window;
        internal string TitleText;
        internal string MessageText;
        internal View CustomView;
        internal readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        internal bool Cancelable = true;
        bool dismissed = true;

        public Dialog(Context context)
        {
            Context = context;
            window = new Window(context);
        }

        public Context Context { get; }

        public Window Window => window;

        public bool IsShowing => window.Live;

        public virtual void Show()
        {
            if (window.Live)
                return;
            window.Live = true;
            dismissed = false;
            Phone.DialogShown(this);
        }

        public void Hide()
        {
            window.Live = false;
            Phone.DialogGone(this);
        }

        public virtual void Dismiss()
        {
            if (!Phone.Queue.IsUiThread)
            {
                Phone.Queue.Post(Dismiss);
                return;
            }
            if (dismissed)
                return;
            dismissed = true;
            window.Live = false;
            Phone.DialogGone(this);
        }

        /// <summary>The back key: a cancelable dialog is dismissed.</summary>
        internal void BackPressed()
        {
            if (Cancelable)
                Dismiss();
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        /// <summary>
        /// The flag is ignored in this stub, so a touch outside never cancels the dialog. Android
        /// cancels a dialog set this way when the user touches outside it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public virtual void SetTitle(string title)
        {
            TitleText = title;
        }

        public virtual void SetTitle(Java.Lang.ICharSequence title)
        {
            TitleText = title?.ToString();
        }

        public virtual void SetContentView(int layoutResID)
        {
            window.Decor.RemoveAllViews();
            CustomView = LayoutInflater.From(Context).Inflate(layoutResID, window.Decor, false);
            window.Decor.AddView(CustomView);
        }

        public View FindViewById(int id)
        {
            return window.Decor.FindViewById(id);
        }

        internal void SetViewCore(View view)
        {
            if (CustomView != null)
                window.Decor.RemoveView(CustomView);
            CustomView = view;
            if (view != null)
            {
                view.ParentGroup?.RemoveView(view);
                window.Decor.AddView(view);
            }
        }

        internal void SetButtonCore(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Buttons[which] = (text, handler);
        }

        /// <summary>A button press: the handler runs, then the dialog is dismissed, as AlertController does.</summary>
        internal void Press(int which)
        {
            if (Buttons.TryGetValue(which, out var b))
                b.Handler?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetView(View view)
        {
            SetViewCore(view);
        }

        public void SetMessage(string message)
        {
            MessageText = message;
        }

        public void SetMessage(Java.Lang.ICharSequence message)
        {
            MessageText = message?.ToString();
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Positive, text, handler);
        }

        public void SetButton(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Positive, text?.ToString(), handler);
        }

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Negative, text, handler);
        }

        public void SetButton2(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Negative, text?.ToString(), handler);
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;

            public Builder(Context context)
            {
                this.context = context;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(context);
            }
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal string ChannelId;
        internal string Title;
        internal string Text;
        internal int SmallIcon;
        internal PendingIntent ContentIntent;
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        internal readonly string Id;

        internal readonly string Name;

        internal readonly NotificationImportance Importance;

        public string Description { get; set; }
    }

    /// <summary>Keeps what is posted so the host can list it (Phone.TakeNotifications).</summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        internal readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (Channels)
                Channels[channel.Id] = channel;
        }

        public void Notify(int id, Notification notification)
        {
            Phone.NotificationPosted(id, notification);
        }

    }

    public class PendingIntent : Java.Lang.Object
    {
        internal readonly Intent Intent;

        internal PendingIntent(Intent intent)
        {
            Intent = intent;
        }
    }

    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> intents = new List<Intent>();

        TaskStackBuilder()
        {
        }

        public static TaskStackBuilder Create(Context context)
        {
            return new TaskStackBuilder();
        }

        /// <summary>The manifest declares no parent activities, so this adds nothing.</summary>
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass)
        {
            return this;
        }

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            intents.Add(nextIntent);
            return this;
        }

        public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags)
        {
            // The requestCode and flags are ignored, and only the last intent added is kept.
            // Android's pending intent from a TaskStackBuilder starts the whole built stack of
            // intents.
            return new PendingIntent(intents.LastOrDefault());
        }
    }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>Foreground while an activity of the app is resumed, else Cached.</summary>
        public static void GetMyMemoryState(RunningAppProcessInfo outState)
        {
            // Only two importance levels are reported here. Android also reports levels between
            // these two, such as visible, for a process whose activity is not resumed.
            outState.Importance = Phone.InForeground ? Importance.Foreground : Importance.Cached;
        }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
        }
    }
}

namespace Android.App.Job
{
    public enum NetworkType
    {
        None = 0,
        Unmetered = 2
    }

    public class JobParameters : Java.Lang.Object
    {
        internal JobParameters(int jobId)
        {
            JobId = jobId;
        }

        internal readonly int JobId;
    }

    public abstract class JobService : Service
    {
        public abstract bool OnStartJob(JobParameters @params);

        public abstract bool OnStopJob(JobParameters @params);

        /// <summary>The job's work has ended. The stand-in holds no wake lock for a running job, so there is
        /// nothing to release, and a job that ends is not scheduled again.</summary>
        public void JobFinished(JobParameters @params, bool wantsReschedule)
        {
        }
    }

    public class JobInfo : Java.Lang.Object
    {
        internal JobInfo()
        {
        }

        internal int Id;
        internal ComponentName Service;
        internal long MinLatencyMillis;
        internal long MaxExecutionDelayMillis;
        internal NetworkType NetworkType;

        public sealed class Builder : Java.Lang.Object
        {
            readonly JobInfo info = new JobInfo();

            public Builder(int jobId, ComponentName jobService)
            {
                info.Id = jobId;
                info.Service = jobService;
            }

            public Builder SetMinimumLatency(long minLatencyMillis)
            {
                info.MinLatencyMillis = minLatencyMillis;
                return this;
            }

            public Builder SetOverrideDeadline(long maxExecutionDelayMillis)
            {
                info.MaxExecutionDelayMillis = maxExecutionDelayMillis;
                return this;
            }

            public Builder SetRequiredNetworkType(NetworkType networkType)
            {
                info.NetworkType = networkType;
                return this;
            }

            public JobInfo Build()
            {
                // Build here accepts a job with no constraints at all. Android throws an
                // IllegalArgumentException when such a job is built.
                return new JobInfo { Id = info.Id, Service = info.Service, MinLatencyMillis = info.MinLatencyMillis, MaxExecutionDelayMillis = info.MaxExecutionDelayMillis, NetworkType = info.NetworkType };
            }
        }
    }

    /// <summary>Runs a scheduled JobService's OnStartJob on the UI queue once its minimum latency has passed on the
    /// virtual clock (and its network need is met, or its deadline has passed). A job with the same id replaces the
    /// pending one.</summary>
    public class JobScheduler : Java.Lang.Object
    {
        const int ResultSuccess = 1;
        internal static readonly JobScheduler Instance = new JobScheduler();
        readonly Dictionary<int, (JobInfo Info, long Scheduled, object Token)> pending = new Dictionary<int, (JobInfo, long, object)>();

        public int Schedule(JobInfo job)
        {
            var token = new object();
            long now = Phone.Queue.Now;
            lock (pending)
                pending[job.Id] = (job, now, token);
            Phone.Queue.Post(() => Due(job.Id, token), job.MinLatencyMillis, this);
            // Always reports success here. Android's Schedule can return a failure result.
            return ResultSuccess;
        }

        void Due(int id, object token)
        {
            JobInfo job;
            lock (pending)
            {
                if (!pending.TryGetValue(id, out var p) || p.Token != token)
                    return;
                job = p.Info;
                // Any connected network meets the need here, so a job that asks for Unmetered also
                // runs on a metered network. Android waits for an unmetered network or the
                // deadline.
                bool networkMet = job.NetworkType == NetworkType.None || Phone.Network;
                bool deadlinePassed = job.MaxExecutionDelayMillis > 0 && Phone.Queue.Now - p.Scheduled >= job.MaxExecutionDelayMillis;
                if (!networkMet && !deadlinePassed)
                {
                    long wait = job.MaxExecutionDelayMillis > 0 ? p.Scheduled + job.MaxExecutionDelayMillis - Phone.Queue.Now : 1000;
                    Phone.Queue.Post(() => Due(id, token), Math.Max(1, Math.Min(wait, 1000)), this);
                    return;
                }
                pending.Remove(id);
            }
            var type = job.Service?.Type ?? Phone.AppAssembly?.GetType(job.Service?.ClassName ?? "");
            if (type == null)
                return;
            var service = (JobService)Activator.CreateInstance(type);
            service.OnStartJob(new JobParameters(job.Id));
        }

        public void CancelAll()
        {
            lock (pending)
                pending.Clear();
        }

        internal void Clear()
        {
            CancelAll();
        }
    }
}
