// Stand-in for the Android support libraries (Android.Support.V4, V7, Design), which cannot be had on this
// machine: fragments and their transactions with the fragment lifecycle, the view pager and its fragment
// adapter, the recycler view, tabs, bottom navigation, the drawer and the compat helpers. Plain managed code with
// only the members the app uses.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0;
        internal const int Created = 1;
        internal const int ActivityCreated = 2;
        internal const int Started = 3;
        internal const int Resumed = 4;

        internal int State;
        internal FragmentManager Manager;
        internal int ContainerId;
        internal bool Detached;
        internal bool IsCreated;
        FragmentManager child;

        public Fragment()
        {
        }

        /// <summary>The activity the fragment is attached to, or null.</summary>
        public FragmentActivity Activity => State > Initializing ? Manager?.HostActivity : null;

        public Context Context => Activity;

        public Android.Content.Res.Resources Resources => (Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.")).Resources;

        public string GetString(int resId) => Resources.GetString(resId);

        public Bundle Arguments { get; set; }

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ChildFragmentManager => child ?? (child = new FragmentManager(this));

        internal FragmentManager ChildManagerOrNull => child;

        public Android.Views.View View { get; internal set; }

        internal string Tag;

        internal bool IsAdded => Manager != null && Manager.Added.Contains(this);

        public bool IsVisible => IsAdded && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        /// <summary>True unless a pager says otherwise; the pager may set it before the fragment has a view.</summary>
        public virtual bool UserVisibleHint { get; set; } = true;

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");

        public void StartActivity(Intent intent)
        {
            RequireActivity().StartActivity(intent);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Phone.StartActivity(RequireActivity(), intent, requestCode, this);
        }

        public override string ToString() => GetType().Name + "{" + (Tag ?? "") + "}";
    }

    /// <summary>Runs its fragments' lifecycle with the host's (an activity, or a parent fragment for a child manager).
    /// Commit runs after the current UI item, as on Android; the Immediate/Now forms run at once.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity Activity;
        internal readonly Fragment HostFragment;
        internal readonly List<Fragment> Added = new List<Fragment>();
        internal readonly List<Fragment> Active = new List<Fragment>();
        internal readonly List<BackStackRecord> BackStack = new List<BackStackRecord>();
        readonly List<Action> pending = new List<Action>();
        bool execPosted;
        bool executing;
        /// <summary>The host's state as the fragments see it (the activity's, or the parent fragment's).</summary>
        internal int HostState;

        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        internal FragmentManager(Fragment host)
        {
            HostFragment = host;
            HostState = host.State;
        }

        internal FragmentActivity HostActivity => Activity ?? HostFragment?.Activity;

        public int BackStackEntryCount => BackStack.Count;

        public FragmentTransaction BeginTransaction() => new BackStackRecord(this);

        public Fragment FindFragmentById(int id)
        {
            for (int i = Added.Count - 1; i >= 0; i--)
                if (Added[i].ContainerId == id)
                    return Added[i];
            return Active.LastOrDefault(f => f.ContainerId == id);
        }

        internal Fragment FindFragmentByTag(string tag)
        {
            if (tag == null)
                return null;
            for (int i = Added.Count - 1; i >= 0; i--)
                if (Added[i].Tag == tag)
                    return Added[i];
            return Active.LastOrDefault(f => f.Tag == tag);
        }

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return PopNow();
        }

        internal bool ExecutePendingTransactions()
        {
            if (executing)
                return false;
            bool any = false;
            executing = true;
            try
            {
                while (pending.Count > 0)
                {
                    var op = pending[0];
                    pending.RemoveAt(0);
                    op();
                    any = true;
                }
            }
            finally
            {
                executing = false;
            }
            return any;
        }

        internal void Enqueue(Action op)
        {
            pending.Add(op);
            if (execPosted)
                return;
            execPosted = true;
            Phone.Queue.Post(() =>
            {
                execPosted = false;
                ExecutePendingTransactions();
            });
        }

        bool PopNow()
        {
            if (BackStack.Count == 0)
                return false;
            var record = BackStack[BackStack.Count - 1];
            BackStack.RemoveAt(BackStack.Count - 1);
            record.Reverse();
            return true;
        }

        internal ViewGroup FindContainer(int id)
        {
            if (HostFragment != null)
                return HostFragment.View?.FindViewById(id) as ViewGroup;
            return Activity?.FindViewById(id) as ViewGroup;
        }

        /// <summary>The state a fragment should be in: its host's, less when detached or removed.</summary>
        internal int TargetState(Fragment f)
        {
            if (!Added.Contains(f))
                return Active.Contains(f) ? Math.Min(HostState, Fragment.Created) : Fragment.Initializing;
            return HostState;
        }

        internal void DispatchHostState(int state)
        {
            HostState = state;
            foreach (var f in Active.ToList())
                MoveToState(f, TargetState(f));
        }

        internal void MoveToState(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Fragment.Initializing:
                        f.Manager = this;
                        f.State = Fragment.Created;
                        if (!f.IsCreated)
                        {
                            f.IsCreated = true;
                            // OnCreate always gets a null saved state here, as do OnCreateView and
                            // OnViewCreated below, while Android passes the bundle saved before
                            // the fragment was recreated.
                            f.OnCreate(null);
                        }
                        break;
                    case Fragment.Created:
                        ViewGroup container = null;
                        if (f.ContainerId != 0)
                        {
                            container = FindContainer(f.ContainerId);
                            if (container == null)
                                throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.ContainerId.ToString("x") + " (" + Phone.NameOf(f.ContainerId) + ") for fragment " + f);
                        }
                        var view = f.OnCreateView(LayoutInflater.From(HostActivity), container, null);
                        f.View = view;
                        if (view != null)
                        {
                            view.IsFragmentRoot = true;
                            if (container != null)
                                container.AddView(view);
                            f.OnViewCreated(view, null);
                        }
                        f.State = Fragment.ActivityCreated;
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.ActivityCreated);
                        break;
                    case Fragment.ActivityCreated:
                        f.State = Fragment.Started;
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Started);
                        break;
                    case Fragment.Started:
                        f.State = Fragment.Resumed;
                        f.OnResume();
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Resumed);
                        break;
                }
            }
            // Going down, this stub runs no fragment callback, while Android calls onPause,
            // onStop, onDestroyView, onDestroy and onDetach. Going up, it likewise skips onAttach,
            // onActivityCreated and onStart.
            while (f.State > target)
            {
                switch (f.State)
                {
                    case Fragment.Resumed:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Started);
                        f.State = Fragment.Started;
                        break;
                    case Fragment.Started:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.ActivityCreated);
                        f.State = Fragment.ActivityCreated;
                        break;
                    case Fragment.ActivityCreated:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Created);
                        f.State = Fragment.Created;
                        if (f.View != null)
                            f.View.IsFragmentRoot = false;
                        f.View?.ParentGroup?.RemoveView(f.View);
                        f.View = null;
                        break;
                    case Fragment.Created:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Initializing);
                        f.IsCreated = false;
                        f.State = Fragment.Initializing;
                        Active.Remove(f);
                        f.Manager = null;
                        break;
                }
            }
        }

        /// <summary>All fragments of this manager and their children, in order.</summary>
        internal IEnumerable<Fragment> All()
        {
            foreach (var f in Added.ToList())
            {
                yield return f;
                if (f.ChildManagerOrNull != null)
                    foreach (var c in f.ChildManagerOrNull.All())
                        yield return c;
            }
        }
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);

        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);

        public abstract FragmentTransaction Remove(Fragment fragment);

        public abstract FragmentTransaction AddToBackStack(string name);

        public abstract int Commit();
    }

    internal sealed class BackStackRecord : FragmentTransaction
    {
        enum Cmd
        {
            Add,
            Replace,
            Remove,
            Detach,
            Attach
        }

        sealed class Op
        {
            public Cmd Cmd;
            public Fragment Fragment;
            public int Container;
            public string Tag;
            public readonly List<Fragment> Removed = new List<Fragment>();
        }

        readonly FragmentManager fm;
        readonly List<Op> ops = new List<Op>();
        bool toBackStack;
        bool committed;

        public BackStackRecord(FragmentManager fm)
        {
            this.fm = fm;
        }

        FragmentTransaction Do(Cmd cmd, Fragment f, int container = 0, string tag = null)
        {
            if (f == null)
                throw new ArgumentNullException("fragment");
            ops.Add(new Op { Cmd = cmd, Fragment = f, Container = container, Tag = tag });
            return this;
        }

        public override FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Cmd.Add, fragment, containerViewId);

        internal FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Cmd.Add, fragment, containerViewId, tag);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Cmd.Replace, fragment, containerViewId);

        public override FragmentTransaction Remove(Fragment fragment) => Do(Cmd.Remove, fragment);

        internal FragmentTransaction Detach(Fragment fragment) => Do(Cmd.Detach, fragment);

        internal FragmentTransaction Attach(Fragment fragment) => Do(Cmd.Attach, fragment);

        public override FragmentTransaction AddToBackStack(string name)
        {
            toBackStack = true;
            return this;
        }

        void MarkCommitted()
        {
            if (committed)
                throw new Java.Lang.IllegalStateException("commit already called");
            committed = true;
        }

        public override int Commit()
        {
            MarkCommitted();
            fm.Enqueue(Execute);
            return toBackStack ? fm.BackStackEntryCount : -1;
        }

        /// <summary>Runs at once (a pager's page changes).</summary>
        internal void CommitNow()
        {
            MarkCommitted();
            Execute();
        }

        void AddFragment(Fragment f, int container, string tag)
        {
            if (fm.Added.Contains(f))
                throw new Java.Lang.IllegalStateException("Fragment already added: " + f);
            if (container != 0)
                f.ContainerId = container;
            if (tag != null)
                f.Tag = tag;
            f.Detached = false;
            fm.Added.Add(f);
            if (!fm.Active.Contains(f))
                fm.Active.Add(f);
            fm.MoveToState(f, fm.TargetState(f));
        }

        void RemoveFragment(Fragment f, bool keep)
        {
            fm.Added.Remove(f);
            if (!keep)
                fm.Active.Remove(f);
            fm.MoveToState(f, keep ? Math.Min(f.State, Fragment.Created) : Fragment.Initializing);
        }

        internal void Execute()
        {
            foreach (var op in ops)
            {
                var f = op.Fragment;
                switch (op.Cmd)
                {
                    case Cmd.Add:
                        AddFragment(f, op.Container, op.Tag);
                        break;
                    case Cmd.Replace:
                        op.Removed.Clear();
                        foreach (var old in fm.Added.Where(o => o.ContainerId == op.Container && o != f).ToList())
                        {
                            op.Removed.Add(old);
                            RemoveFragment(old, toBackStack);
                        }
                        if (!fm.Added.Contains(f))
                            AddFragment(f, op.Container, op.Tag);
                        break;
                    case Cmd.Remove:
                        RemoveFragment(f, toBackStack);
                        break;
                    case Cmd.Detach:
                        if (!f.Detached)
                        {
                            f.Detached = true;
                            fm.Added.Remove(f);
                            fm.MoveToState(f, Math.Min(f.State, Fragment.Created));
                        }
                        break;
                    case Cmd.Attach:
                        if (f.Detached)
                        {
                            f.Detached = false;
                            fm.Added.Add(f);
                            fm.MoveToState(f, fm.TargetState(f));
                        }
                        break;
                }
            }
            if (toBackStack)
                fm.BackStack.Add(this);
        }

        /// <summary>Undoes the transaction (a back-stack pop): fragments it added are destroyed, the ones it
        /// removed come back.</summary>
        internal void Reverse()
        {
            for (int i = ops.Count - 1; i >= 0; i--)
            {
                var op = ops[i];
                var f = op.Fragment;
                switch (op.Cmd)
                {
                    case Cmd.Add:
                        RemoveFragment(f, false);
                        break;
                    case Cmd.Replace:
                        RemoveFragment(f, false);
                        foreach (var old in op.Removed)
                            if (!fm.Added.Contains(old))
                                AddFragment(old, old.ContainerId, null);
                        break;
                    case Cmd.Remove:
                        if (!fm.Added.Contains(f))
                            AddFragment(f, f.ContainerId, null);
                        break;
                    case Cmd.Detach:
                        if (f.Detached)
                        {
                            f.Detached = false;
                            fm.Added.Add(f);
                            fm.MoveToState(f, fm.TargetState(f));
                        }
                        break;
                    case Cmd.Attach:
                        f.Detached = true;
                        fm.Added.Remove(f);
                        fm.MoveToState(f, Math.Min(f.State, Fragment.Created));
                        break;
                }
            }
        }

}

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fragments;

        public FragmentManager SupportFragmentManager => fragments ?? (fragments = new FragmentManager(this));

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.OnBackPressed();
        }

        internal override void PerformCreate()
        {
            SupportFragmentManager.HostState = Fragment.Created;
            base.PerformCreate();
            SupportFragmentManager.DispatchHostState(Fragment.Created);
        }

        internal override void PerformStart(bool restart)
        {
            base.PerformStart(restart);
            SupportFragmentManager.DispatchHostState(Fragment.ActivityCreated);
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchHostState(Fragment.Started);
        }

        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchHostState(Fragment.Resumed);
        }

        internal override void PerformPause()
        {
            SupportFragmentManager.DispatchHostState(Fragment.Started);
            base.PerformPause();
        }

        internal override void PerformStop()
        {
            SupportFragmentManager.DispatchHostState(Fragment.ActivityCreated);
            base.PerformStop();
        }

        internal override void PerformDestroy()
        {
            SupportFragmentManager.DispatchHostState(Fragment.Initializing);
            base.PerformDestroy();
        }

        internal override void DeliverResult(object target, int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (target is Fragment f)
                f.OnActivityResult(requestCode, (int)resultCode, data);
            else
                base.DeliverResult(target, requestCode, resultCode, data);
        }
    }

    /// <summary>Pages are fragments added to the pager's fragment manager with the tag android:switcher:{pager id}:{position}.</summary>
    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager fm;
        BackStackRecord current;
        Fragment primary;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            this.fm = fm;
        }

        public abstract Fragment GetItem(int position);

        internal override void StartUpdate(ViewGroup container)
        {
            if (container.Id == -1)
                throw new Java.Lang.IllegalStateException("ViewPager with adapter " + this + " requires a view id");
        }

        /// <summary>The page fragment at a position: the one already made, else a new one from GetItem.</summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (current == null)
                current = new BackStackRecord(fm);
            string name = "android:switcher:" + container.Id + ":" + position;
            var fragment = fm.FindFragmentByTag(name);
            if (fragment != null)
            {
                current.Attach(fragment);
            }
            else
            {
                fragment = GetItem(position);
                current.Add(container.Id, fragment, name);
            }
            if (fragment != primary)
                fragment.UserVisibleHint = false;
            return fragment;
        }

        internal override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (current == null)
                current = new BackStackRecord(fm);
            current.Detach((Fragment)@object);
        }

        internal override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == primary)
                return;
            if (primary != null)
                primary.UserVisibleHint = false;
            if (fragment != null)
                fragment.UserVisibleHint = true;
            primary = fragment;
        }

        internal override void FinishUpdate(ViewGroup container)
        {
            if (current == null)
                return;
            var t = current;
            current = null;
            t.CommitNow();
        }

        internal override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }

    public static class ActivityCompat
    {
        /// <summary>Every permission is granted; the answer comes back through OnRequestPermissionsResult.</summary>
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            Phone.RequestPermissions(activity, activity, permissions, requestCode);
        }

    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly Android.App.Notification notification = new Android.App.Notification();

            public Builder(Context context, string channelId)
            {
                notification.ChannelId = channelId;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            public Builder SetContentIntent(Android.App.PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            /// <summary>
            /// The sound is ignored and never reaches the built notification, unlike
            /// NotificationCompat, which stores it.
            /// </summary>
            public Builder SetSound(Android.Net.Uri sound)
            {
                return this;
            }

            public Android.App.Notification Build()
            {
                return new Android.App.Notification
                {
                    ChannelId = notification.ChannelId,
                    Title = notification.Title,
                    Text = notification.Text,
                    SmallIcon = notification.SmallIcon,
                    ContentIntent = notification.ContentIntent
                };
            }
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => (context?.Resources ?? Phone.AppResources).ColorValue(id);

        /// <summary>
        /// Every permission reads as granted here, whereas Android returns Denied for a dangerous
        /// permission the user has not granted.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;

    }
}

// Namespaces the app imports without using a type from them; each needs one type to exist.
namespace Android.Support.V4.Content.Res
{
    public static class ResourcesCompat
    {
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    public static class DrawableCompat
    {
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2;

        public abstract int Count { get; }

        /// <summary>The object's page position after a data set change; the base keeps it unchanged (-1).</summary>
        public virtual int GetItemPosition(Java.Lang.Object @object)
        {
            return -1;
        }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new NotSupportedException("Required method instantiateItem was not overridden");
        }

        internal abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        internal abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object);

        internal virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        internal virtual void StartUpdate(ViewGroup container)
        {
        }

        internal virtual void FinishUpdate(ViewGroup container)
        {
        }
    }

    /// <summary>Pages are made by the adapter after the current UI item (the first layout), the current one
    /// and OffscreenPageLimit pages on each side; the current page's UserVisibleHint is true, the others false.
    /// PageSelected follows every change of CurrentItem.</summary>
    public class ViewPager : ViewGroup
    {
        const int ScrollStateIdle = 0;
        const int ScrollStateDragging = 1;
        const int ScrollStateSettling = 2;

        PagerAdapter adapter;
        int current;
        int offscreen = 1;
        bool laidOut;
        bool layoutPosted;
        bool dragging;
        float downX;
        internal readonly SortedDictionary<int, Java.Lang.Object> Pages = new SortedDictionary<int, Java.Lang.Object>();

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        /// <summary>Page changes for TabLayout.</summary>
        internal event Action<int> PageChanged;

        internal event Action AdapterReplaced;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.StartUpdate(this);
                    foreach (var kv in Pages.ToList())
                        adapter.DestroyItem(this, kv.Key, kv.Value);
                    adapter.FinishUpdate(this);
                    Pages.Clear();
                }
                adapter = value;
                current = 0;
                laidOut = false;
                AdapterReplaced?.Invoke();
                RequestLayoutPass();
            }
        }

        public int CurrentItem
        {
            get => current;
            set => SetCurrentItemInternal(value, laidOut, false);
        }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            SetCurrentItemInternal(item, smoothScroll, false);
        }

        public int OffscreenPageLimit
        {
            get => offscreen;
            set
            {
                offscreen = Math.Max(1, value);
                if (laidOut)
                    Populate();
            }
        }

        void RequestLayoutPass()
        {
            if (layoutPosted)
                return;
            layoutPosted = true;
            Post(() =>
            {
                layoutPosted = false;
                if (adapter == null)
                    return;
                laidOut = true;
                Populate();
            });
        }

        void SetCurrentItemInternal(int item, bool smooth, bool always)
        {
            if (adapter == null || adapter.Count <= 0)
                return;
            if (!always && current == item && Pages.Count != 0)
                return;
            item = Math.Max(0, Math.Min(adapter.Count - 1, item));
            bool selected = current != item;
            if (!laidOut)
            {
                current = item;
                if (selected)
                {
                    PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                    PageChanged?.Invoke(item);
                }
                RequestLayoutPass();
                return;
            }
            current = item;
            Populate();
            // The page changes at once with no animation, so the settling and idle states are
            // raised one right after the other, while Android raises idle only when the scroll
            // animation ends.
            if (smooth)
                PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateSettling));
            if (selected)
            {
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                PageChanged?.Invoke(item);
            }
            // Raised once per change with no position, offset or pixel values, while Android
            // reports these repeatedly as the pages scroll.
            PageScrolled?.Invoke(this, new PageScrolledEventArgs());
            if (smooth)
                PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateIdle));
        }

        void Populate()
        {
            int count = adapter.Count;
            if (count == 0)
                return;
            current = Math.Max(0, Math.Min(count - 1, current));
            adapter.StartUpdate(this);
            int first = Math.Max(0, current - offscreen), last = Math.Min(count - 1, current + offscreen);
            foreach (var kv in Pages.Where(p => p.Key < first || p.Key > last).ToList())
            {
                adapter.DestroyItem(this, kv.Key, kv.Value);
                Pages.Remove(kv.Key);
            }
            foreach (int position in new[] { current }.Concat(Enumerable.Range(first, last - first + 1).Where(p => p != current)))
                if (!Pages.ContainsKey(position))
                    Pages[position] = adapter.InstantiateItem(this, position);
            adapter.SetPrimaryItem(this, current, Pages[current]);
            adapter.FinishUpdate(this);
        }

        /// <summary>The view of the page at a position, or null.</summary>
        internal Android.Views.View PageView(int position)
        {
            if (adapter == null || !Pages.TryGetValue(position, out var page))
                return null;
            return Children.FirstOrDefault(c => adapter.IsViewFromObject(c, page));
        }

        internal bool IsCurrentPageView(Android.Views.View child) => PageView(current) == child;

        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    downX = e.GetX();
                    dragging = false;
                    return false;
                case MotionEventActions.Move:
                    StartDragIfMoved(e);
                    return dragging;
                default:
                    return dragging;
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (adapter == null || adapter.Count == 0)
                return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    downX = e.GetX();
                    return true;
                case MotionEventActions.Move:
                    StartDragIfMoved(e);
                    return true;
                case MotionEventActions.Up:
                    if (dragging)
                    {
                        dragging = false;
                        float dx = e.GetX() - downX;
                        // A drag moves exactly one page in its direction, whatever its length or
                        // speed, while Android picks the target from the fling velocity and how
                        // far the page was dragged.
                        int target = dx < 0 ? current + 1 : current - 1;
                        if (target < 0 || target >= adapter.Count)
                            target = current;
                        SetCurrentItemInternal(target, true, true);
                    }
                    return true;
                default:
                    dragging = false;
                    return true;
            }
        }

        void StartDragIfMoved(MotionEvent e)
        {
            // The drag threshold is a fixed 8 units here, while Android uses the device's touch
            // slop from ViewConfiguration.
            if (dragging || Math.Abs(e.GetX() - downX) <= 8)
                return;
            dragging = true;
            PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateDragging));
        }

        /// <summary>A finger swipe toward the next (or previous) page, through the pager's own touch handling
        /// (so a pager that refuses swipes in that direction stays).</summary>
        internal void Swipe(bool toNext)
        {
            float start = 500, end = toNext ? 100 : 900;
            var events = new[]
            {
                MotionEvent.For(this, MotionEventActions.Down, start),
                MotionEvent.For(this, MotionEventActions.Move, (start + end) / 2),
                MotionEvent.For(this, MotionEventActions.Move, end),
                MotionEvent.For(this, MotionEventActions.Up, end)
            };
            bool intercepted = false;
            foreach (var e in events)
            {
                if (!intercepted)
                    intercepted = OnInterceptTouchEvent(e);
                if (intercepted && !OnTouchEvent(e))
                    return;
            }
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class PageScrolledEventArgs : EventArgs
        {
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state)
            {
                State = state;
            }

            public int State { get; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>Keeps which drawers are open (by gravity: start or end); the first child is the content.</summary>
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<int> open = new HashSet<int>();

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        static int Side(int gravity) => (gravity & 7) == 5 ? 5 : 3;

        static int Side(string layoutGravity)
        {
            if (layoutGravity == null)
                return 0;
            if (layoutGravity.Contains("end") || layoutGravity.Contains("right"))
                return 5;
            return layoutGravity.Contains("start") || layoutGravity.Contains("left") ? 3 : 0;
        }

        /// <summary>A child's side from its android:layout_gravity; a later child without one counts as the end drawer.</summary>
        int SideOf(Android.Views.View child)
        {
            int side = Side(child.LayoutGravity);
            return side == 0 && Children.IndexOf(child) > 0 ? 5 : side;
        }

        public bool IsDrawerOpen(int drawerGravity) => open.Contains(Side(drawerGravity));

        public void OpenDrawer(int gravity)
        {
            // Any gravity is accepted even when no child sits on that side, while Android throws
            // IllegalArgumentException when no drawer has the given gravity.
            open.Add(Side(gravity));
        }

        public void CloseDrawer(int gravity)
        {
            open.Remove(Side(gravity));
        }

        /// <summary>The toggle icon only; nothing is animated.</summary>
        public void AddDrawerListener(IDrawerListener listener)
        {
        }

        /// <summary>A drawer child is on screen only while open.</summary>
        internal bool Shows(Android.Views.View child)
        {
            int side = SideOf(child);
            return side == 0 || open.Contains(side);
        }

        public interface IDrawerListener : Android.Runtime.IJavaObject
        {
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        internal Android.Support.V7.Widget.Toolbar ActionBarToolbar;

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            ActionBarToolbar = toolbar;
        }
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetView(Android.Views.View view)
        {
            SetViewCore(view);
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

    /// <summary>The drawer's toolbar icon; inert.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public void SyncState()
        {
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class CardView : FrameLayout
    {

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>Only named by a `using static` in the app (which uses Android.Widget.SearchView).</summary>
    public class SearchView : LinearLayout
    {
        internal SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Toolbar : ViewGroup
    {

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Android.Graphics.Drawables.Drawable NavigationIcon { get; set; }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }

    /// <summary>Binds every item (no recycling off screen): a layout pass after the current UI item creates a holder
    /// for each position and binds it; Notify* calls move, add, drop or re-bind holders as Android does.</summary>
    public class RecyclerView : ViewGroup
    {
        const int NoPosition = -1;

        Adapter adapter;
        LayoutManager layout;
        bool layoutPosted;
        bool fullBind;
        internal readonly List<ViewHolder> Holders = new List<ViewHolder>();

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool HasFixedSize { get; set; }

        public void SetAdapter(Adapter value)
        {
            adapter?.Views.Remove(this);
            foreach (var h in Holders.Where(h => h != null))
                h.Owner = null;
            Holders.Clear();
            RemoveAllViews();
            adapter = value;
            adapter?.Views.Add(this);
            fullBind = true;
            RequestLayoutPass();
        }

        public void SetLayoutManager(LayoutManager value)
        {
            layout = value;
            RequestLayoutPass();
        }

        /// <summary>
        /// The cache size is ignored here, since every item keeps its holder and nothing is
        /// recycled.
        /// </summary>
        public void SetItemViewCacheSize(int size)
        {
        }

        public void SmoothScrollBy(int dx, int dy)
        {
            // The scroll jumps to its end at once, while Android animates it.
            ScrollTo(ScrollX + dx, ScrollY + dy);
        }

        /// <summary>
        /// Each item counts as a fixed 100 units tall here, while Android measures the item views.
        /// For example, 12 items in a view 600 tall give 12 × 100 − 600 = 600 as the largest
        /// scroll.
        /// </summary>
        internal override int MaxScrollY => Math.Max(0, Holders.Count * 100 - Height);

        public override void ScrollTo(int x, int y)
        {
            base.ScrollTo(x, Math.Max(0, Math.Min(y, MaxScrollY)));
        }

        void RequestLayoutPass()
        {
            if (layoutPosted)
                return;
            layoutPosted = true;
            Post(() =>
            {
                layoutPosted = false;
                LayoutPass();
            });
        }

        void LayoutPass()
        {
            if (adapter == null || layout == null)
                return;
            int count = adapter.ItemCount;
            while (Holders.Count > count)
                Drop(Holders.Count - 1);
            while (Holders.Count < count)
                Holders.Add(null);
            for (int i = 0; i < count; i++)
            {
                var h = Holders[i];
                if (h == null)
                {
                    h = adapter.OnCreateViewHolder(this, 0);
                    h.Owner = this;
                    h.NeedsBind = true;
                    Holders[i] = h;
                }
                h.BoundPosition = i;
                if (h.NeedsBind || fullBind)
                {
                    h.NeedsBind = false;
                    adapter.OnBindViewHolder(h, i);
                }
            }
            fullBind = false;
            var desired = Holders.Select(h => h.ItemView).ToList();
            foreach (var v in Children.Except(desired).ToList())
                RemoveView(v);
            for (int i = 0; i < desired.Count; i++)
            {
                var v = desired[i];
                if (v.ParentGroup == this && Children.IndexOf(v) == i)
                    continue;
                if (v.ParentGroup == this)
                    Children.Remove(v);
                else
                    v.ParentGroup?.RemoveView(v);
                v.ParentGroup = this;
                Children.Insert(i, v);
            }
        }

        void Drop(int index)
        {
            var h = Holders[index];
            Holders.RemoveAt(index);
            if (h == null)
                return;
            h.Owner = null;
            h.BoundPosition = NoPosition;
            if (h.ItemView?.ParentGroup == this)
                RemoveView(h.ItemView);
        }

        void Renumber()
        {
            for (int i = 0; i < Holders.Count; i++)
                if (Holders[i] != null)
                    Holders[i].BoundPosition = i;
        }

        internal void DataSetChanged()
        {
            fullBind = true;
            RequestLayoutPass();
        }

        internal void ItemRangeChanged(int start, int count)
        {
            for (int i = start; i < start + count && i < Holders.Count; i++)
                if (Holders[i] != null)
                    Holders[i].NeedsBind = true;
            RequestLayoutPass();
        }

        internal void ItemRangeRemoved(int start, int count)
        {
            for (int i = 0; i < count && start < Holders.Count; i++)
                Drop(start);
            Renumber();
            RequestLayoutPass();
        }

        internal IList<Android.Views.View> ItemViews() => Holders.Where(h => h != null).Select(h => h.ItemView).ToList();

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal RecyclerView Owner;
            internal int BoundPosition = NoPosition;
            internal bool NeedsBind;

            protected ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            public Android.Views.View ItemView { get; set; }

            /// <summary>The holder's position in the adapter, or NoPosition once its item is removed.</summary>
            public int AdapterPosition => Owner == null ? NoPosition : BoundPosition;

            public int Position => BoundPosition;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);


            void Each(Action<RecyclerView> action)
            {
                foreach (var v in Views.ToList())
                {
                    if (Phone.Queue.IsUiThread)
                        action(v);
                    else
                        Phone.Queue.Post(() => action(v));
                }
            }

            public void NotifyDataSetChanged() => Each(v => v.DataSetChanged());

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(v => v.ItemRangeChanged(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => Each(v => v.ItemRangeRemoved(position, 1));
        }
    }
}

namespace Android.Support.Design.Internal
{
    /// <summary>The bar of item views inside a BottomNavigationView.</summary>
    public class BottomNavigationMenuView : ViewGroup
    {
        public BottomNavigationMenuView(Context context) : base(context)
        {
        }
    }

    /// <summary>One item of a BottomNavigationView (its id is the menu item's); the app adds a badge view to it.</summary>
    public class BottomNavigationItemView : FrameLayout
    {
        Android.Views.IMenuItem item;
        readonly TextView label;

        public BottomNavigationItemView(Context context) : base(context)
        {
            label = new TextView(context);
            AddView(label);
        }

        /// <summary>The menu item shown; its title is the label's text.</summary>
        internal Android.Views.IMenuItem Item
        {
            get => item;
            set
            {
                item = value;
                label.Text = value?.TitleFormatted?.ToString() ?? "";
            }
        }

        /// <summary>Shown checked only while checkable (SetGroupCheckable(0, false, ...) clears the look).</summary>
        public bool IsChecked => item is Android.Views.MenuItem m && m.IsCheckable && m.IsChecked;
    }
}

namespace Android.Support.Design.Widget
{
    using Android.Support.Design.Internal;

    public class TextInputLayout : LinearLayout
    {

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Hint { get; set; }

        public Android.Graphics.Typeface Typeface { get; set; }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.Android("hint") is string h)
                Hint = a.Text(h);
        }
    }

    /// <summary>Menu items from app:menu, one BottomNavigationItemView each; selecting one raises
    /// NavigationItemSelected and, when handled, checks it.</summary>
    public class BottomNavigationView : FrameLayout
    {
        Menu menu;
        readonly BottomNavigationMenuView bar;
        readonly Dictionary<int, BottomNavigationItemView> itemViews = new Dictionary<int, BottomNavigationItemView>();

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            bar = new BottomNavigationMenuView(context);
            AddView(bar);
            menu = new Menu();
        }

        public IMenu Menu => menu;

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.App("menu") is string m)
            {
                // There is no limit on item count here, while the design library throws
                // IllegalArgumentException when a bottom navigation menu has more than five items.
                menu = Android.Views.Menu.FromResource(Context, m);
                foreach (var item in menu.Items)
                {
                    item.IsCheckable = true;
                    item.Exclusive = true;
                }
                if (menu.Items.Count > 0 && !menu.Items.Any(i => i.IsChecked))
                    menu.Items[0].SetChecked(true);
                menu.OnChanged = Rebuild;
                Rebuild();
            }
        }

        void Rebuild()
        {
            var wanted = menu.Items.Where(i => i.IsVisible).ToList();
            foreach (var kv in itemViews.Where(kv => !wanted.Any(i => i.ItemId == kv.Key)).ToList())
            {
                bar.RemoveView(kv.Value);
                itemViews.Remove(kv.Key);
            }
            for (int i = 0; i < wanted.Count; i++)
            {
                var item = wanted[i];
                if (!itemViews.TryGetValue(item.ItemId, out var view))
                {
                    view = new BottomNavigationItemView(Context) { Id = item.ItemId };
                    view.Click += (s, e) => Select(item);
                    itemViews[item.ItemId] = view;
                }
                view.Item = item;
                if (bar.IndexOfChild(view) != i)
                {
                    bar.RemoveView(view);
                    bar.AddView(view, i);
                }
            }
        }

        internal void Select(IMenuItem item)
        {
            NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(item));
            if (((MenuItem)item).IsCheckable)
                item.SetChecked(true);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; }
        }
    }

    /// <summary>The drawer's menu (app:menu) and header (app:headerLayout, a child view).</summary>
    public class NavigationView : FrameLayout
    {
        Menu menu = new Menu();
        readonly List<Android.Views.View> headers = new List<Android.Views.View>();
        IOnNavigationItemSelectedListener listener;

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IMenu Menu => menu;

        public Android.Views.View GetHeaderView(int index) => index >= 0 && index < headers.Count ? headers[index] : null;

        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener l)
        {
            listener = l;
        }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.App("menu") is string m)
                menu = Android.Views.Menu.FromResource(Context, m);
            if (a.App("headerLayout") is string h)
            {
                var header = LayoutInflater.From(Context).Inflate(Phone.Res.IdOfReference(h), this, false);
                headers.Add(header);
                AddView(header, headers.Count - 1);
            }
        }

        internal void Select(IMenuItem item)
        {
            bool handled = listener?.OnNavigationItemSelected(item) ?? false;
            if (handled && ((MenuItem)item).IsCheckable)
                item.SetChecked(true);
        }

        public interface IOnNavigationItemSelectedListener : Android.Runtime.IJavaObject
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }
    }

    /// <summary>Tabs in a strip (GetChildAt(0), a LinearLayout with one view per tab), filled from a ViewPager.</summary>
    public class TabLayout : HorizontalScrollView
    {
        readonly LinearLayout strip;
        readonly List<Tab> tabs = new List<Tab>();
        Android.Support.V4.View.ViewPager pager;
        int selected = -1;

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            strip = new LinearLayout(context);
            AddView(strip);
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        /// <summary>
        /// autoRefresh is ignored. Tabs are refilled only when the pager gets a new adapter, not on
        /// the adapter's NotifyDataSetChanged, while Android with autoRefresh true also repopulates
        /// on data set changes.
        /// </summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager, bool autoRefresh)
        {
            if (pager != null)
            {
                pager.PageChanged -= PageChanged;
                pager.AdapterReplaced -= Fill;
            }
            pager = viewPager;
            if (pager == null)
                return;
            pager.PageChanged += PageChanged;
            pager.AdapterReplaced += Fill;
            Fill();
        }

        void PageChanged(int position)
        {
            if (position != selected)
                SelectTab(position, false);
        }

        void Fill()
        {
            tabs.Clear();
            strip.RemoveAllViews();
            selected = -1;
            var adapter = pager?.Adapter;
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
            {
                var tab = new Tab(this, i);
                // Each tab view is an empty LinearLayout with no text, while Android fills each
                // tab's text from the adapter's page title.
                var view = new LinearLayout(Context, null);
                view.Click += (s, e) => tab.Select();
                tab.View = view;
                tabs.Add(tab);
                strip.AddView(view);
            }
            if (tabs.Count > 0)
                SelectTab(Math.Min(pager.CurrentItem, tabs.Count - 1), false);
        }

        internal void SelectTab(int position, bool movePager)
        {
            if (position == selected)
                return;
            selected = position;
            if (position >= 0 && position < tabs.Count)
                TabSelected?.Invoke(this, new TabSelectedEventArgs(tabs[position]));
            if (movePager && pager != null && pager.CurrentItem != position)
                pager.SetCurrentItem(position, true);
        }

        internal IList<Android.Views.View> ItemViews() => strip.Children.ToList();

        public sealed class Tab : Java.Lang.Object
        {
            readonly TabLayout owner;

            internal Tab(TabLayout owner, int position)
            {
                this.owner = owner;
                Position = position;
            }

            public int Position { get; }

            internal Android.Views.View View;

            internal void Select()
            {
                owner.SelectTab(Position, true);
            }
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }
    }
}
