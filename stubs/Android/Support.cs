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
        internal bool Hidden;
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

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public Bundle Arguments { get; set; }

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ChildFragmentManager => child ?? (child = new FragmentManager(this));

        internal FragmentManager ChildManagerOrNull => child;

        public Fragment ParentFragment => Manager?.HostFragment;

        public Android.Views.View View { get; internal set; }

        public int Id => ContainerId;

        public string Tag { get; internal set; }

        public bool IsAdded => Manager != null && Manager.Added.Contains(this);

        public bool IsDetached => Detached;

        public bool IsHidden => Hidden;

        public bool IsResumed => State == Resumed;

        public bool IsVisible => IsAdded && !Hidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        /// <summary>True unless a pager says otherwise; the pager may set it before the fragment has a view.</summary>
        public virtual bool UserVisibleHint { get; set; } = true;

        public bool RetainInstance { get; set; }

        public virtual void SetMenuVisibility(bool menuVisible)
        {
        }

        public void SetHasOptionsMenu(bool hasMenu)
        {
        }

        public virtual void OnAttach(Context context)
        {
            if (Activity != null)
                OnAttach((Android.App.Activity)Activity);
        }

        public virtual void OnAttach(Android.App.Activity activity)
        {
        }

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

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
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

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Phone.RequestPermissions(RequireActivity(), this, permissions, requestCode);
        }

        public override string ToString() => GetType().Name + "{" + (Tag ?? "") + "}";
    }

    /// <summary>Runs its fragments' lifecycle with the host's (an activity, or a parent fragment for a child manager).
    /// Commit runs after the current UI item, as on Android; the Immediate/Now forms run at once.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        internal readonly FragmentActivity Activity;
        internal readonly Fragment HostFragment;
        internal readonly List<Fragment> Added = new List<Fragment>();
        internal readonly List<Fragment> Active = new List<Fragment>();
        internal readonly List<BackStackRecord> BackStack = new List<BackStackRecord>();
        readonly List<Action> pending = new List<Action>();
        bool execPosted;
        bool executing;
        internal int HostActivityState;

        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        internal FragmentManager(Fragment host)
        {
            HostFragment = host;
        }

        internal FragmentActivity HostActivity => Activity ?? HostFragment?.Activity;

        internal int HostState => HostFragment != null ? HostFragment.State : HostActivityState;

        public IList<Fragment> Fragments => Added.ToList();

        public int BackStackEntryCount => BackStack.Count;

        public FragmentTransaction BeginTransaction() => new BackStackRecord(this);

        public Fragment FindFragmentById(int id)
        {
            for (int i = Added.Count - 1; i >= 0; i--)
                if (Added[i].ContainerId == id)
                    return Added[i];
            return Active.LastOrDefault(f => f.ContainerId == id);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            if (tag == null)
                return null;
            for (int i = Added.Count - 1; i >= 0; i--)
                if (Added[i].Tag == tag)
                    return Added[i];
            return Active.LastOrDefault(f => f.Tag == tag);
        }

        public void PopBackStack()
        {
            Enqueue(() => PopNow(null, 0));
        }

        public void PopBackStack(string name, int flags)
        {
            Enqueue(() => PopNow(name, flags));
        }

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return PopNow(null, 0);
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            return PopNow(name, flags);
        }

        public bool ExecutePendingTransactions()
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

        bool PopNow(string name, int flags)
        {
            if (BackStack.Count == 0)
                return false;
            int index = BackStack.Count - 1;
            if (name != null)
            {
                index = BackStack.FindLastIndex(r => r.Name == name);
                if (index < 0)
                    return false;
                if ((flags & PopBackStackInclusive) == 0)
                    index++;
                if (index >= BackStack.Count)
                    return false;
            }
            else if ((flags & PopBackStackInclusive) != 0)
            {
                index = 0;
            }
            for (int i = BackStack.Count - 1; i >= index; i--)
            {
                var record = BackStack[i];
                BackStack.RemoveAt(i);
                record.Reverse();
            }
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
            if (HostFragment == null)
                HostActivityState = state;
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
                        f.OnAttach((Context)HostActivity);
                        if (!f.IsCreated)
                        {
                            f.IsCreated = true;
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
                            if (f.Hidden)
                                view.Visibility = ViewStates.Gone;
                            f.OnViewCreated(view, null);
                        }
                        f.State = Fragment.ActivityCreated;
                        f.OnActivityCreated(null);
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.ActivityCreated);
                        break;
                    case Fragment.ActivityCreated:
                        f.State = Fragment.Started;
                        f.OnStart();
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Started);
                        break;
                    case Fragment.Started:
                        f.State = Fragment.Resumed;
                        f.OnResume();
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Resumed);
                        break;
                }
            }
            while (f.State > target)
            {
                switch (f.State)
                {
                    case Fragment.Resumed:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Started);
                        f.State = Fragment.Started;
                        f.OnPause();
                        break;
                    case Fragment.Started:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.ActivityCreated);
                        f.State = Fragment.ActivityCreated;
                        f.OnStop();
                        break;
                    case Fragment.ActivityCreated:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Created);
                        f.State = Fragment.Created;
                        f.OnDestroyView();
                        if (f.View != null)
                            f.View.IsFragmentRoot = false;
                        f.View?.ParentGroup?.RemoveView(f.View);
                        f.View = null;
                        break;
                    case Fragment.Created:
                        f.ChildManagerOrNull?.DispatchHostState(Fragment.Initializing);
                        f.OnDestroy();
                        f.IsCreated = false;
                        f.OnDetach();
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

        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);

        public abstract FragmentTransaction Add(Fragment fragment, string tag);

        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);

        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);

        public abstract FragmentTransaction Remove(Fragment fragment);

        public abstract FragmentTransaction Hide(Fragment fragment);

        public abstract FragmentTransaction Show(Fragment fragment);

        public abstract FragmentTransaction Detach(Fragment fragment);

        public abstract FragmentTransaction Attach(Fragment fragment);

        public abstract FragmentTransaction AddToBackStack(string name);

        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit);

        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit);

        public abstract FragmentTransaction SetTransition(int transit);

        public abstract int Commit();

        public abstract int CommitAllowingStateLoss();

        public abstract void CommitNow();

        public abstract void CommitNowAllowingStateLoss();
    }

    internal sealed class BackStackRecord : FragmentTransaction
    {
        enum Cmd
        {
            Add,
            Replace,
            Remove,
            Hide,
            Show,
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
        internal string Name;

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

        public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Cmd.Add, fragment, containerViewId, tag);

        public override FragmentTransaction Add(Fragment fragment, string tag) => Do(Cmd.Add, fragment, 0, tag);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Cmd.Replace, fragment, containerViewId);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Do(Cmd.Replace, fragment, containerViewId, tag);

        public override FragmentTransaction Remove(Fragment fragment) => Do(Cmd.Remove, fragment);

        public override FragmentTransaction Hide(Fragment fragment) => Do(Cmd.Hide, fragment);

        public override FragmentTransaction Show(Fragment fragment) => Do(Cmd.Show, fragment);

        public override FragmentTransaction Detach(Fragment fragment) => Do(Cmd.Detach, fragment);

        public override FragmentTransaction Attach(Fragment fragment) => Do(Cmd.Attach, fragment);

        public override FragmentTransaction AddToBackStack(string name)
        {
            toBackStack = true;
            Name = name;
            return this;
        }

        public override FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public override FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public override FragmentTransaction SetTransition(int transit) => this;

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

        public override int CommitAllowingStateLoss() => Commit();

        public override void CommitNow()
        {
            if (toBackStack)
                throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack");
            MarkCommitted();
            Execute();
        }

        public override void CommitNowAllowingStateLoss() => CommitNow();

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
                    case Cmd.Hide:
                        SetHidden(f, true);
                        break;
                    case Cmd.Show:
                        SetHidden(f, false);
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
                    case Cmd.Hide:
                        SetHidden(f, false);
                        break;
                    case Cmd.Show:
                        SetHidden(f, true);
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

        static void SetHidden(Fragment f, bool hidden)
        {
            if (f.Hidden == hidden)
                return;
            f.Hidden = hidden;
            if (f.View != null)
                f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            f.OnHiddenChanged(hidden);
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
            SupportFragmentManager.HostActivityState = Fragment.Created;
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

        internal override void DeliverPermissions(object target, int requestCode, string[] permissions, Permission[] results)
        {
            if (target is Fragment f)
                f.OnRequestPermissionsResult(requestCode, permissions, results);
            else
                base.DeliverPermissions(target, requestCode, permissions, results);
        }
    }

    /// <summary>Pages are fragments added to the pager's fragment manager with the tag android:switcher:{pager id}:{item id}.</summary>
    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager fm;
        FragmentTransaction current;
        Fragment primary;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            this.fm = fm;
        }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position) => position;

        public override void StartUpdate(ViewGroup container)
        {
            if (container.Id == -1)
                throw new Java.Lang.IllegalStateException("ViewPager with adapter " + this + " requires a view id");
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (current == null)
                current = fm.BeginTransaction();
            string name = "android:switcher:" + container.Id + ":" + GetItemId(position);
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
            {
                fragment.SetMenuVisibility(false);
                fragment.UserVisibleHint = false;
            }
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (current == null)
                current = fm.BeginTransaction();
            current.Detach((Fragment)@object);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == primary)
                return;
            if (primary != null)
            {
                primary.SetMenuVisibility(false);
                primary.UserVisibleHint = false;
            }
            if (fragment != null)
            {
                fragment.SetMenuVisibility(true);
                fragment.UserVisibleHint = true;
            }
            primary = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (current == null)
                return;
            var t = current;
            current = null;
            t.CommitNowAllowingStateLoss();
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }

    public static class ActivityCompat
    {
        /// <summary>Every permission is granted; the answer comes back through OnRequestPermissionsResult.</summary>
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            Phone.RequestPermissions(activity, activity, permissions, requestCode);
        }

        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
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

            public Builder SetSound(Android.Net.Uri sound)
            {
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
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

        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;

        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => Android.Graphics.Drawables.Drawable.FromResource(context, id);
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
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        internal Action Changed;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new NotSupportedException("Required method instantiateItem was not overridden");
        }

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            throw new NotSupportedException("Required method destroyItem was not overridden");
        }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();

        public void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }
    }

    /// <summary>Pages are made by the adapter after the current UI item (the first layout), the current one
    /// and OffscreenPageLimit pages on each side; the current page's UserVisibleHint is true, the others false.
    /// PageSelected follows every change of CurrentItem.</summary>
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        PagerAdapter adapter;
        int current;
        int offscreen = 1;
        bool laidOut;
        bool layoutPosted;
        bool dragging;
        float downX;
        internal readonly SortedDictionary<int, Java.Lang.Object> Pages = new SortedDictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context)
        {
        }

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
                    adapter.Changed = null;
                    adapter.StartUpdate(this);
                    foreach (var kv in Pages.ToList())
                        adapter.DestroyItem(this, kv.Key, kv.Value);
                    adapter.FinishUpdate(this);
                    Pages.Clear();
                }
                adapter = value;
                current = 0;
                laidOut = false;
                if (adapter != null)
                    adapter.Changed = DataSetChanged;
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
            if (smooth)
                PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateSettling));
            if (selected)
            {
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                PageChanged?.Invoke(item);
            }
            PageScrolled?.Invoke(this, new PageScrolledEventArgs(item, 0f, 0));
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

        void DataSetChanged()
        {
            if (!laidOut)
                return;
            adapter.StartUpdate(this);
            foreach (var kv in Pages.ToList())
            {
                int position = adapter.GetItemPosition(kv.Value);
                if (position == PagerAdapter.PositionNone)
                {
                    adapter.DestroyItem(this, kv.Key, kv.Value);
                    Pages.Remove(kv.Key);
                }
            }
            adapter.FinishUpdate(this);
            Populate();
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
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
            {
                Position = position;
                PositionOffset = positionOffset;
                PositionOffsetPixels = positionOffsetPixels;
            }

            public int Position { get; }

            public float PositionOffset { get; }

            public int PositionOffsetPixels { get; }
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
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();

        public DrawerLayout(Context context) : base(context)
        {
        }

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

        Android.Views.View Drawer(int side) => Children.FirstOrDefault(c => SideOf(c) == side);

        public bool IsDrawerOpen(int drawerGravity) => open.Contains(Side(drawerGravity));

        public bool IsDrawerOpen(Android.Views.View drawer) => open.Contains(SideOf(drawer));

        public void OpenDrawer(int gravity)
        {
            SetOpen(Side(gravity), true);
        }

        public void OpenDrawer(Android.Views.View drawer)
        {
            SetOpen(SideOf(drawer), true);
        }

        public void CloseDrawer(int gravity)
        {
            SetOpen(Side(gravity), false);
        }

        public void CloseDrawer(Android.Views.View drawer)
        {
            SetOpen(SideOf(drawer), false);
        }

        public void CloseDrawers()
        {
            foreach (int side in open.ToList())
                SetOpen(side, false);
        }

        void SetOpen(int side, bool value)
        {
            if (value ? !open.Add(side) : !open.Remove(side))
                return;
            var drawer = Drawer(side);
            foreach (var l in listeners.ToList())
            {
                if (value)
                    l.OnDrawerOpened(drawer);
                else
                    l.OnDrawerClosed(drawer);
            }
        }

        public void AddDrawerListener(IDrawerListener listener)
        {
            listeners.Add(listener);
        }

        public void RemoveDrawerListener(IDrawerListener listener)
        {
            listeners.Remove(listener);
        }

        /// <summary>A drawer child is on screen only while open.</summary>
        internal bool Shows(Android.Views.View child)
        {
            int side = SideOf(child);
            return side == 0 || open.Contains(side);
        }

        public interface IDrawerListener : Android.Runtime.IJavaObject
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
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

        public void SetMessage(string message)
        {
            MessageText = message;
        }

        public void SetMessage(Java.Lang.ICharSequence message)
        {
            MessageText = message?.ToString();
        }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(whichButton, text, handler);
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Positive, text, handler);
        }

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Negative, text, handler);
        }

        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButtonCore(Neutral, text, handler);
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

        public virtual void OnDrawerClosed(Android.Views.View drawerView)
        {
        }

        public virtual void OnDrawerOpened(Android.Views.View drawerView)
        {
        }

        public virtual void OnDrawerSlide(Android.Views.View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>Only named by a `using static` in the app (which uses Android.Widget.SearchView).</summary>
    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context)
        {
        }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Android.Graphics.Drawables.Drawable NavigationIcon { get; set; }

        public string Title { get; set; }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }
    }

    /// <summary>Binds every item (no recycling off screen): a layout pass after the current UI item creates a holder
    /// for each position and binds it; Notify* calls move, add, drop or re-bind holders as Android does.</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        Adapter adapter;
        LayoutManager layout;
        bool layoutPosted;
        bool fullBind;
        internal readonly List<ViewHolder> Holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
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

        public Adapter GetAdapter() => adapter;

        public void SetLayoutManager(LayoutManager value)
        {
            layout = value;
            RequestLayoutPass();
        }

        public LayoutManager GetLayoutManager() => layout;

        public void SetItemViewCacheSize(int size)
        {
        }

        public void SmoothScrollBy(int dx, int dy)
        {
            ScrollBy(dx, dy);
        }

        public void ScrollToPosition(int position)
        {
        }

        public void SmoothScrollToPosition(int position)
        {
        }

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
                int type = adapter.GetItemViewType(i);
                if (h == null || h.ViewType != type)
                {
                    if (h != null)
                        h.Owner = null;
                    h = adapter.OnCreateViewHolder(this, type);
                    h.ViewType = type;
                    h.Owner = this;
                    h.NeedsBind = true;
                    Holders[i] = h;
                }
                h.BoundPosition = i;
                if (h.NeedsBind || fullBind)
                {
                    h.NeedsBind = false;
                    adapter.OnBindViewHolder(h, i, new List<Java.Lang.Object>());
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

        internal void ItemRangeInserted(int start, int count)
        {
            start = Math.Max(0, Math.Min(start, Holders.Count));
            for (int i = 0; i < count; i++)
                Holders.Insert(start, null);
            Renumber();
            RequestLayoutPass();
        }

        internal void ItemRangeRemoved(int start, int count)
        {
            for (int i = 0; i < count && start < Holders.Count; i++)
                Drop(start);
            Renumber();
            RequestLayoutPass();
        }

        internal void ItemMoved(int from, int to)
        {
            if (from < 0 || from >= Holders.Count || to < 0 || to >= Holders.Count)
                return;
            var h = Holders[from];
            Holders.RemoveAt(from);
            Holders.Insert(to, h);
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
            internal int ViewType;
            internal bool NeedsBind;

            protected ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            public Android.Views.View ItemView { get; set; }

            /// <summary>The holder's position in the adapter, or NoPosition once its item is removed.</summary>
            public int AdapterPosition => Owner == null ? NoPosition : BoundPosition;

            public int LayoutPosition => BoundPosition;

            public int Position => BoundPosition;

            public int ItemViewType => ViewType;

            public long ItemId => NoPosition;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
            {
                OnBindViewHolder(holder, position);
            }

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => NoPosition;

            public bool HasStableIds { get; set; }

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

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

            public void NotifyItemChanged(int position) => Each(v => v.ItemRangeChanged(position, 1));

            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Each(v => v.ItemRangeChanged(position, 1));

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(v => v.ItemRangeChanged(positionStart, itemCount));

            public void NotifyItemInserted(int position) => Each(v => v.ItemRangeInserted(position, 1));

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Each(v => v.ItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => Each(v => v.ItemRangeRemoved(position, 1));

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Each(v => v.ItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => Each(v => v.ItemMoved(fromPosition, toPosition));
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

        public bool IsChecked => item?.IsChecked == true;
    }
}

namespace Android.Support.Design.Widget
{
    using Android.Support.Design.Internal;

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Hint { get; set; }

        public string Error { get; set; }

        public bool ErrorEnabled { get; set; }

        public Android.Graphics.Typeface Typeface { get; set; }

        public EditText EditText => Walk().OfType<EditText>().FirstOrDefault();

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

        public BottomNavigationView(Context context) : this(context, null)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            bar = new BottomNavigationMenuView(context);
            AddView(bar);
            menu = new Menu();
        }

        public IMenu Menu => menu;

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public int SelectedItemId
        {
            get => menu.Items.FirstOrDefault(i => i.IsChecked)?.ItemId ?? 0;
            set
            {
                var item = menu.FindItem(value);
                if (item != null)
                    Select(item);
            }
        }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.App("menu") is string m)
            {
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
            var args = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, args);
            if (args.Handled && item.IsCheckable)
                item.SetChecked(true);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }
    }

    /// <summary>The drawer's menu (app:menu) and header (app:headerLayout, a child view).</summary>
    public class NavigationView : FrameLayout
    {
        Menu menu = new Menu();
        readonly List<Android.Views.View> headers = new List<Android.Views.View>();
        IOnNavigationItemSelectedListener listener;

        public NavigationView(Context context) : base(context)
        {
        }

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IMenu Menu => menu;

        public int HeaderCount => headers.Count;

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public Android.Views.View GetHeaderView(int index) => index >= 0 && index < headers.Count ? headers[index] : null;

        public Android.Views.View InflateHeaderView(int res)
        {
            var header = LayoutInflater.From(Context).Inflate(res, this, false);
            AddHeaderView(header);
            return header;
        }

        public void AddHeaderView(Android.Views.View view)
        {
            headers.Add(view);
            AddView(view, headers.Count - 1);
        }

        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener l)
        {
            listener = l;
        }

        public void SetCheckedItem(int id)
        {
            menu.FindItem(id)?.SetChecked(true);
        }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.App("menu") is string m)
                menu = Android.Views.Menu.FromResource(Context, m);
            if (a.App("headerLayout") is string h)
                InflateHeaderView(Phone.Res.IdOfReference(h));
        }

        internal void Select(IMenuItem item)
        {
            bool handled = listener?.OnNavigationItemSelected(item) ?? false;
            var args = new NavigationItemSelectedEventArgs(true, item);
            if (NavigationItemSelected != null)
            {
                NavigationItemSelected(this, args);
                handled |= args.Handled;
            }
            if (handled && item.IsCheckable)
                item.SetChecked(true);
        }

        public interface IOnNavigationItemSelectedListener : Android.Runtime.IJavaObject
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem)
            {
                Handled = handled;
                MenuItem = menuItem;
            }

            public bool Handled { get; set; }

            public IMenuItem MenuItem { get; }
        }
    }

    /// <summary>Tabs in a strip (GetChildAt(0), a LinearLayout with one view per tab), filled from a ViewPager.</summary>
    public class TabLayout : HorizontalScrollView
    {
        readonly LinearLayout strip;
        readonly List<Tab> tabs = new List<Tab>();
        Android.Support.V4.View.ViewPager pager;
        int selected = -1;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            strip = new LinearLayout(context);
            AddView(strip);
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public int TabCount => tabs.Count;

        public int SelectedTabPosition => selected;

        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            SetupWithViewPager(viewPager, true);
        }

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
                var tab = new Tab(this, i) { Text = adapter.GetPageTitle(i) };
                var view = new LinearLayout(Context);
                var label = new TextView(Context) { Text = tab.Text ?? "" };
                view.AddView(label);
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

            public string Text { get; set; }

            public Android.Views.View View { get; internal set; }

            public bool IsSelected => owner.selected == Position;

            public void Select()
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
