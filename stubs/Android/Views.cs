// Stand-in for the Android platform's Android.Views namespace (Mono.Android cannot be had on this machine):
// plain managed code with only the members the app uses. Views keep what is set, build trees from layout
// files, and raise their events as Android does; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        End = 8388613
    }

    public enum ScrollbarStyles
    {
        InsideInset = 16777216
    }

    public enum DrawingCacheQuality
    {
        High = 1048576
    }

    public enum FocusSearchDirection
    {
        Up = 33
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        AdjustPan = 32
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1
    }

    [Flags]
    public enum KeyEventFlags
    {
        SoftKeyboard = 2,
        KeepTouchMode = 4
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0
    }

    public enum Keycode
    {
        Back = 4,
        Num0 = 7,
        Num1 = 8,
        Num2 = 9,
        Num3 = 10,
        Num4 = 11,
        Num5 = 12,
        Num6 = 13,
        Num7 = 14,
        Num8 = 15,
        Num9 = 16,
        Period = 56,
        Enter = 66,
        Del = 67,
        Minus = 69
    }

    /// <summary>The window token handed to InputMethodManager.</summary>
    internal sealed class WindowToken : Java.Lang.Object, IBinder
    {
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x;
        internal View Target;

        MotionEvent(MotionEventActions action, float x)
        {
            Action = action;
            this.x = x;
        }

        internal static MotionEvent For(View target, MotionEventActions action, float x = 0)
        {
            return new MotionEvent(action, x) { Target = target };
        }

        public MotionEventActions Action { get; }

        public float GetX()
        {
            return x;
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
        internal KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        /// <summary>
        /// Only the action and key code are kept. Android's KeyEvent also stores the down and event
        /// times, repeat count, meta state, device, scancode and flags, and these arguments are
        /// ignored here.
        /// </summary>
        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat, MetaKeyStates metaState, int deviceId, int scancode, KeyEventFlags flags)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        /// <summary>The character a key types into a text field, or '\0'.</summary>
        internal char Character
        {
            get
            {
                int code = (int)KeyCode;
                if (code >= (int)Keycode.Num0 && code <= (int)Keycode.Num9)
                    return (char)('0' + code - (int)Keycode.Num0);
                switch (KeyCode)
                {
                    case Keycode.Period: return '.';
                    case Keycode.Minus: return '-';
                    default: return '\0';
                }
            }
        }
    }

    public class View : Java.Lang.Object
    {
        internal ViewGroup ParentGroup;
        /// <summary>android:layout_gravity from the layout (DrawerLayout tells its drawers by it).</summary>
        internal string LayoutGravity;
        /// <summary>Set on a fragment's view while the fragment shows it.</summary>
        internal bool IsFragmentRoot;
        ViewStates visibility = ViewStates.Visible;
        bool enabled = true;
        bool clickable;
        bool longClickable;
        bool focusable;
        bool focusableInTouchMode;
        int scrollX;
        int scrollY;
        EventHandler click;
        EventHandler<LongClickEventArgs> longClick;

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// The attributes are ignored here, whereas Android reads the view's attributes in this
        /// constructor; in this stub the inflater reads them later through ReadAttributes.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        internal View RootView
        {
            get
            {
                View v = this;
                while (v.ParentGroup != null)
                    v = v.ParentGroup;
                return v;
            }
        }

        public ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value)
                    return;
                visibility = value;
                if (value != ViewStates.Visible && HasFocusInside())
                    FindWindow()?.ClearFocusOf(this);
            }
        }

        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public bool Clickable
        {
            get => clickable;
            set => clickable = value;
        }

        internal bool LongClickable
        {
            get => longClickable;
            set => longClickable = value;
        }

        public bool Focusable
        {
            get => focusable;
            set
            {
                focusable = value;
                if (!value)
                {
                    focusableInTouchMode = false;
                    if (IsFocused)
                        ClearFocus();
                }
            }
        }

        internal bool FocusableInTouchMode
        {
            get => focusableInTouchMode;
            set
            {
                focusableInTouchMode = value;
                if (value)
                    focusable = true;
            }
        }

        public float Alpha { get; set; } = 1f;

        public float Rotation { get; set; }

        /// <summary>Position set by code (nothing is laid out, so it stays what is set).</summary>
        public float X { get; set; }

        public float Y { get; set; }

        /// <summary>Nothing is laid out: a view is where X and Y put it.</summary>
        public void GetLocationInWindow(int[] location)
        {
            location[0] = (int)X;
            location[1] = (int)Y;
        }

        public Drawable Background { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public bool VerticalScrollBarEnabled { get; set; } = true;

        public ScrollbarStyles ScrollBarStyle { get; set; }

        public bool NestedScrollingEnabled { get; set; }

        public bool DrawingCacheEnabled { get; set; }

        public DrawingCacheQuality DrawingCacheQuality { get; set; }

        /// <summary>Size in pixels from the layout's dp/px sizes; 0 where the layout gives none (nothing is measured).</summary>
        public int Width => LayoutParameters != null && LayoutParameters.Width > 0 ? LayoutParameters.Width : 0;

        public int Height => LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : 0;

        internal int ScrollX => scrollX;

        internal int ScrollY => scrollY;

        public bool HasOnClickListeners => click != null;

        /// <summary>Visible up to a window that is showing, as Android's isShown.</summary>
        public bool IsShown
        {
            get
            {
                View v = this;
                while (v != null)
                {
                    if (v.visibility != ViewStates.Visible)
                        return false;
                    if (v is DecorView decor)
                        return decor.Window.Live;
                    v = v.ParentGroup;
                }
                return false;
            }
        }

        internal bool IsFocused => FindWindow()?.Focused == this;

        internal bool HasFocus => HasFocusInside();

        internal bool IsAttachedToWindow => RootView is DecorView;

        public IBinder WindowToken => FindWindow()?.Token;

        internal Window FindWindow()
        {
            return (RootView as DecorView)?.Window;
        }

        bool HasFocusInside()
        {
            var f = FindWindow()?.Focused;
            for (View v = f; v != null; v = v.ParentGroup)
                if (v == this)
                    return true;
            return false;
        }

        public event EventHandler Click
        {
            add
            {
                click += value;
                clickable = true;
            }
            remove => click -= value;
        }

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add
            {
                longClick += value;
                longClickable = true;
            }
            remove => longClick -= value;
        }

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<KeyEventArgs> KeyPress;

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public event EventHandler<DragEventArgs> Drag;

        internal virtual bool PerformClick()
        {
            if (click == null)
                return false;
            click(this, EventArgs.Empty);
            return true;
        }

        internal bool PerformLongClick()
        {
            if (longClick == null)
                return false;
            var args = new LongClickEventArgs(true);
            longClick(this, args);
            return args.Handled;
        }

        internal bool DispatchTouchEvent(MotionEvent e)
        {
            if (enabled && Touch != null)
            {
                var args = new TouchEventArgs(true);
                Touch(this, args);
                if (args.Handled)
                    return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            bool reacts = clickable || longClickable;
            if (!enabled)
                return reacts;
            if (!reacts)
                return false;
            // Here any Up on a clickable view clicks, with no preceding Down needed. Android
            // clicks only when the press began on the view. A long click is never raised from
            // touch here, since there is no press timer.
            if (e.Action == MotionEventActions.Up)
            {
                bool focusTaken = false;
                if (focusable && focusableInTouchMode && !IsFocused)
                    focusTaken = RequestFocus();
                if (!focusTaken)
                    PerformClick();
            }
            return true;
        }

        /// <summary>Key handling of the focused view: its KeyPress handlers (handled unless they say no), then OnKeyDown/OnKeyUp.</summary>
        internal bool DispatchKeyEvent(KeyEvent e)
        {
            if (enabled && KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled)
                    return true;
            }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        internal virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        internal virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        public bool RequestFocus()
        {
            return RequestFocusCore();
        }

        internal virtual bool RequestFocusCore()
        {
            if (!focusable || !enabled || !IsShown)
                return false;
            var window = FindWindow();
            if (window == null)
                return false;
            window.MoveFocus(this);
            return true;
        }

        /// <summary>
        /// There is no touch mode to leave, so this is RequestFocus. Android first leaves touch
        /// mode, so a view that is focusable but not focusable in touch mode can take focus.
        /// </summary>
        public bool RequestFocusFromTouch()
        {
            return RequestFocus();
        }

        public virtual void ClearFocus()
        {
            FindWindow()?.ClearFocusOf(this);
        }

        internal void RaiseFocusChange(bool hasFocus)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
            OnFocusChanged(hasFocus);
        }

        internal virtual void OnFocusChanged(bool hasFocus)
        {
        }

        public bool Post(Action action)
        {
            Phone.Queue.Post(action);
            return true;
        }

        public virtual void ScrollTo(int x, int y)
        {
            if (x == scrollX && y == scrollY)
                return;
            scrollX = x;
            scrollY = y;
            // Only the new vertical offset reaches the handlers. Android's scroll change reports
            // the new and old X and Y.
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(y));
        }

        /// <summary>How far the content can scroll (0: it fits).</summary>
        internal virtual int MaxScrollY => 0;

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }

        public void SetBackgroundResource(int resid)
        {
            Background = resid == 0 ? null : Drawable.FromResource(Context, resid);
        }

        /// <summary>
        /// The body is empty, so nothing runs and no animation listener fires. Android would start
        /// the animation on the view.
        /// </summary>
        public void StartAnimation(Animations.Animation animation)
        {
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return id == Id && id != -1 ? this : null;
        }

        /// <summary>This view and everything below it, depth first.</summary>
        internal IEnumerable<View> Walk()
        {
            yield return this;
            if (this is ViewGroup g)
                foreach (var child in g.Children.ToList())
                    foreach (var v in child.Walk())
                        yield return v;
        }

        /// <summary>Reads the layout attributes this view understands (the inflater calls it before the children).</summary>
        internal virtual void ReadAttributes(AttributeSet a)
        {
            string id = a.Android("id");
            if (id != null)
                Id = Phone.Res.IdOfReference(id);
            switch (a.Android("visibility"))
            {
                case "invisible": visibility = ViewStates.Invisible; break;
                case "gone": visibility = ViewStates.Gone; break;
            }
            if (a.Android("enabled") == "false")
                enabled = false;
            if (a.Android("clickable") is string c)
                clickable = c == "true";
            if (a.Android("focusable") is string f)
                Focusable = f == "true";
            if (a.Android("focusableInTouchMode") is string ft)
                FocusableInTouchMode = ft == "true";
            if (a.Android("alpha") is string alpha)
                Alpha = float.Parse(alpha, System.Globalization.CultureInfo.InvariantCulture);
            if (a.Android("background") is string bg)
                Background = Drawable.FromAttribute(Context, bg);
            LayoutParameters = new ViewGroup.MarginLayoutParams(a.Size("layout_width"), a.Size("layout_height"));
            LayoutGravity = a.Android("layout_gravity");
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal void FinishInflate()
        {
            OnFinishInflate();
        }

        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
        }

        public interface IOnFocusChangeListener : Android.Runtime.IJavaObject
        {
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }

            public Keycode KeyCode { get; }

            public KeyEvent Event { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(int scrollY)
            {
                ScrollY = scrollY;
            }

            public int ScrollY { get; }
        }

        public class DragEventArgs : EventArgs
        {
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ChildCount => Children.Count;

        public View GetChildAt(int index)
        {
            return index >= 0 && index < Children.Count ? Children[index] : null;
        }

        internal int IndexOfChild(View child)
        {
            return Children.IndexOf(child);
        }

        public void AddView(View child)
        {
            AddView(child, -1);
        }

        internal void AddView(View child, int index)
        {
            if (child == null)
                throw new ArgumentNullException(nameof(child));
            if (child.ParentGroup != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            if (index < 0 || index > Children.Count)
                Children.Add(child);
            else
                Children.Insert(index, child);
        }

        public void RemoveView(View child)
        {
            if (child == null || !Children.Contains(child))
                return;
            if (child.HasFocus)
                child.FindWindow()?.ClearFocusOf(child);
            Children.Remove(child);
            child.ParentGroup = null;
        }

        internal void RemoveAllViews()
        {
            foreach (var child in Children.ToList())
                RemoveView(child);
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent e)
        {
            return false;
        }

        internal override View FindViewTraversal(int id)
        {
            if (id == Id && id != -1)
                return this;
            foreach (var child in Children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    /// <summary>The root of a window (an activity's or a dialog's).</summary>
    internal sealed class DecorView : Android.Widget.FrameLayout
    {
        public readonly Window Window;

        public DecorView(Context context, Window window) : base(context)
        {
            Window = window;
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        /// <summary>
        /// Only width and height are copied, and the result is always 1. Android's copyFrom copies
        /// every field and returns a bit mask of the fields that changed.
        /// </summary>
        public int CopyFrom(WindowManagerLayoutParams o)
        {
            Width = o.Width;
            Height = o.Height;
            return 1;
        }
    }

    public class Window : Java.Lang.Object
    {
        internal readonly DecorView Decor;
        internal readonly WindowToken Token = new WindowToken();
        internal bool Live;
        internal View Focused;

        internal Window(Context context)
        {
            Decor = new DecorView(context, this);
        }

        public View DecorView => Decor;

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public void SetBackgroundDrawable(Drawable drawable)
        {
            Decor.Background = drawable;
        }

        internal void MoveFocus(View to)
        {
            var from = Focused;
            if (from == to)
                return;
            Focused = to;
            from?.RaiseFocusChange(false);
            to.RaiseFocusChange(true);
        }

        internal void ClearFocusOf(View v)
        {
            var f = Focused;
            for (View x = f; x != null; x = x.ParentGroup)
            {
                if (x == v)
                {
                    Focused = null;
                    f.RaiseFocusChange(false);
                    return;
                }
            }
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() : base(null)
        {
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            // A new inflater is made on each call. Android hands back the context's layout
            // inflater service.
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return Inflater.Inflate(context, resource, root, attachToRoot);
        }
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void RemoveItem(int id);
        void SetGroupCheckable(int group, bool checkable, bool exclusive);
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsChecked { get; }
        bool IsVisible { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetChecked(bool check);
        IMenuItem SetVisible(bool visible);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Menu menu;
        Java.Lang.ICharSequence title;

        public MenuItem(Menu menu, int groupId, int itemId, string title)
        {
            this.menu = menu;
            GroupId = groupId;
            ItemId = itemId;
            this.title = new Android.Text.SpannableString(title ?? "");
        }

        public int ItemId { get; }

        public int GroupId { get; }

        public Java.Lang.ICharSequence TitleFormatted => title;

        public string Title => title?.ToString();

        public bool IsChecked { get; private set; }

        public bool IsCheckable { get; internal set; }

        internal bool Exclusive;

        public bool IsVisible { get; private set; } = true;

        public bool IsEnabled { get; private set; } = true;

        public IMenuItem SetTitle(string value)
        {
            title = new Android.Text.SpannableString(value ?? "");
            menu.Changed();
            return this;
        }

        public IMenuItem SetTitle(Java.Lang.ICharSequence value)
        {
            title = value;
            menu.Changed();
            return this;
        }

        public IMenuItem SetChecked(bool check)
        {
            if (check && Exclusive)
                foreach (var other in menu.Items.Where(i => i != this && i.GroupId == GroupId))
                    other.IsChecked = false;
            IsChecked = check;
            menu.Changed();
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            menu.Changed();
            return this;
        }

        internal void SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
        }

        public override string ToString()
        {
            return Title;
        }
    }

    /// <summary>A menu read from Resources/menu/{name}.xml (items and groups).</summary>
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();
        internal Action OnChanged;

        internal static Menu FromResource(Context context, string reference)
        {
            var menu = new Menu();
            int id = Phone.Res.IdOfReference(reference);
            string name = Phone.Res.NameOf(id, "Menu") ?? (reference.Contains('/') ? reference.Substring(reference.IndexOf('/') + 1) : reference);
            var root = Phone.Res.File("menu", name);
            if (root == null)
                throw new Android.Content.Res.Resources.NotFoundException("Menu resource " + reference + " has no file Resources/menu/" + name + ".xml");
            menu.Read(root, 0, false);
            return menu;
        }

        void Read(System.Xml.Linq.XElement parent, int groupId, bool exclusive)
        {
            foreach (var e in parent.Elements())
            {
                var a = new AttributeSet(e);
                if (e.Name.LocalName == "group")
                {
                    int gid = Phone.Res.IdOfReference(a.Android("id"));
                    string behaviour = a.Android("checkableBehavior");
                    Read(e, gid, behaviour == "single");
                    if (behaviour == "single" || behaviour == "all")
                        foreach (var item in Items.Where(i => i.GroupId == gid))
                            item.IsCheckable = true;
                }
                else if (e.Name.LocalName == "item")
                {
                    var item = new MenuItem(this, groupId, Phone.Res.IdOfReference(a.Android("id")), a.Text(a.Android("title")));
                    item.Exclusive = exclusive;
                    if (a.Android("checkable") == "true")
                        item.IsCheckable = true;
                    if (a.Android("checked") == "true")
                        item.SetChecked(true);
                    if (a.Android("visible") == "false")
                        item.SetVisible(false);
                    if (a.Android("enabled") == "false")
                        item.SetEnabled(false);
                    Items.Add(item);
                }
            }
        }

        internal void Changed()
        {
            OnChanged?.Invoke();
        }

        public IMenuItem FindItem(int id)
        {
            return Items.FirstOrDefault(i => i.ItemId == id);
        }

        public IMenuItem GetItem(int index)
        {
            if (index < 0 || index >= Items.Count)
                throw new IndexOutOfRangeException("Menu item index " + index + " of " + Items.Count);
            return Items[index];
        }

        public int Size()
        {
            return Items.Count;
        }

        public void RemoveItem(int id)
        {
            Items.RemoveAll(i => i.ItemId == id);
            Changed();
        }

        public void SetGroupCheckable(int group, bool checkable, bool exclusive)
        {
            foreach (var item in Items.Where(i => i.GroupId == group))
            {
                item.IsCheckable = checkable;
                item.Exclusive = exclusive;
            }
        }

    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }

        public IInterpolator Interpolator { get; set; }
    }

    public class AlphaAnimation : Animation
    {
        /// <summary>
        /// Both alpha values are ignored, and nothing is animated.
        /// </summary>
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
        }
    }

    public static class AnimationUtils
    {
        /// <summary>Animations are inert: the resource only has to exist.</summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            // The id is not looked up, and each call returns a new bare Animation with no duration
            // or interpolator. Android loads and parses the animation resource and throws if it is
            // missing.
            return new Animation();
        }
    }

    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    /// <summary>Animations are inert.</summary>
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        /// <summary>
        /// The factor is ignored.
        /// </summary>
        public DecelerateInterpolator(float factor)
        {
        }
    }
}

namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject
    {
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }

    /// <summary>There is no soft keyboard: showing and hiding it are inert.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            // No keyboard is hidden. The result depends only on whether a token was passed: true
            // for any non-null token, false for null.
            return windowToken != null;
        }
    }
}
