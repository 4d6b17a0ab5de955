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
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        FillHorizontal = 7,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613
    }

    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
        InsideInset = 16777216,
        OutsideOverlay = 33554432,
        OutsideInset = 50331648
    }

    public enum DrawingCacheQuality
    {
        Auto = 0,
        Low = 524288,
        High = 1048576
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        AdjustUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2
    }

    [Flags]
    public enum KeyEventFlags
    {
        WokeHere = 1,
        SoftKeyboard = 2,
        KeepTouchMode = 4,
        FromSystem = 8,
        EditorAction = 16,
        Canceled = 32
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
        ShiftOn = 1,
        AltOn = 2
    }

    public enum Keycode
    {
        Unknown = 0,
        Home = 3,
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
        Star = 17,
        Pound = 18,
        DpadUp = 19,
        DpadDown = 20,
        DpadLeft = 21,
        DpadRight = 22,
        A = 29,
        Z = 54,
        Comma = 55,
        Period = 56,
        Tab = 61,
        Space = 62,
        Enter = 66,
        Del = 67,
        Minus = 69,
        Equals = 70,
        Plus = 81,
        Menu = 82,
        Search = 84,
        ForwardDel = 112,
        NumpadDot = 158
    }

    /// <summary>The window token handed to InputMethodManager.</summary>
    internal sealed class WindowToken : Java.Lang.Object, IBinder
    {
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x;
        readonly float y;
        internal View Target;

        MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            this.x = x;
            this.y = y;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            return new MotionEvent(downTime, eventTime, action, x, y);
        }

        internal static MotionEvent For(View target, MotionEventActions action, float x = 0, float y = 0)
        {
            long t = Phone.Queue.Now;
            return new MotionEvent(t, t, action, x, y) { Target = target };
        }

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action;

        public long DownTime { get; }

        public long EventTime { get; }

        public float GetX()
        {
            return x;
        }

        public float GetY()
        {
            return y;
        }

        public float RawX => x;

        public float RawY => y;

        public float X => x;

        public float Y => y;
    }

    public class KeyEvent : Java.Lang.Object
    {
        internal bool Tracking;

        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat, MetaKeyStates metaState, int deviceId, int scancode, KeyEventFlags flags)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            KeyCode = code;
            RepeatCount = repeat;
            MetaState = metaState;
            Flags = flags;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        public long DownTime { get; }

        public long EventTime { get; }

        public int RepeatCount { get; }

        public MetaKeyStates MetaState { get; }

        public KeyEventFlags Flags { get; }

        public bool IsTracking => Tracking;

        public void StartTracking()
        {
            Tracking = true;
        }

        /// <summary>The character a key types into a text field, or '\0'.</summary>
        internal char Character
        {
            get
            {
                int code = (int)KeyCode;
                if (code >= (int)Keycode.Num0 && code <= (int)Keycode.Num9)
                    return (char)('0' + code - (int)Keycode.Num0);
                if (code >= (int)Keycode.A && code <= (int)Keycode.Z)
                    return (char)('a' + code - (int)Keycode.A);
                switch (KeyCode)
                {
                    case Keycode.Period:
                    case Keycode.NumpadDot: return '.';
                    case Keycode.Comma: return ',';
                    case Keycode.Space: return ' ';
                    case Keycode.Minus: return '-';
                    case Keycode.Plus: return '+';
                    case Keycode.Star: return '*';
                    case Keycode.Pound: return '#';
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

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public Context Context { get; }

        public virtual int Id { get; set; } = -1;

        public IViewParent Parent => ParentGroup;

        public View RootView
        {
            get
            {
                View v = this;
                while (v.ParentGroup != null)
                    v = v.ParentGroup;
                return v;
            }
        }

        public virtual ViewStates Visibility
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

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public bool Clickable
        {
            get => clickable;
            set => clickable = value;
        }

        public bool LongClickable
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

        public bool FocusableInTouchMode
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

        public Java.Lang.Object Tag { get; set; }

        public Drawable Background { get; set; }

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public bool VerticalScrollBarEnabled { get; set; } = true;

        public bool HorizontalScrollBarEnabled { get; set; } = true;

        public ScrollbarStyles ScrollBarStyle { get; set; }

        public bool NestedScrollingEnabled { get; set; }

        public bool DrawingCacheEnabled { get; set; }

        public DrawingCacheQuality DrawingCacheQuality { get; set; }

        /// <summary>Size in pixels from the layout's dp/px sizes; 0 where the layout gives none (nothing is measured).</summary>
        public int Width => LayoutParameters != null && LayoutParameters.Width > 0 ? LayoutParameters.Width : 0;

        public virtual int Height => LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : 0;

        public int MeasuredWidth => Width;

        public int MeasuredHeight => Height;

        public int ScrollX => scrollX;

        public int ScrollY => scrollY;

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

        public bool IsFocused => FindWindow()?.Focused == this;

        public bool HasFocus => HasFocusInside();

        public bool IsAttachedToWindow => RootView is DecorView;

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

        public virtual bool PerformClick()
        {
            if (click == null)
                return false;
            click(this, EventArgs.Empty);
            return true;
        }

        public virtual bool PerformLongClick()
        {
            if (longClick == null)
                return false;
            var args = new LongClickEventArgs(true);
            longClick(this, args);
            return args.Handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (enabled && Touch != null)
            {
                var args = new TouchEventArgs(true, e);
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
        public virtual bool DispatchKeyEvent(KeyEvent e)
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

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        public bool RequestFocus()
        {
            return RequestFocus(FocusSearchDirection.Down);
        }

        public bool RequestFocus(FocusSearchDirection direction)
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

        public bool PostDelayed(Action action, long delayMillis)
        {
            Phone.Queue.Post(action, delayMillis);
            return true;
        }

        public virtual void ScrollTo(int x, int y)
        {
            if (x == scrollX && y == scrollY)
                return;
            int oldX = scrollX, oldY = scrollY;
            scrollX = x;
            scrollY = y;
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        public void ScrollBy(int x, int y)
        {
            ScrollTo(scrollX + x, scrollY + y);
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

        public void SetBackgroundDrawable(Drawable d)
        {
            Background = d;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public void StartAnimation(Animations.Animation animation)
        {
        }

        public void ClearAnimation()
        {
        }

        public void Invalidate()
        {
        }

        public void RequestLayout()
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

        public View FindViewWithTag(Java.Lang.Object tag)
        {
            return Walk().FirstOrDefault(v => v.Tag != null && v.Tag.Equals(tag));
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
            if (a.Android("tag") is string tag)
                Tag = a.Text(tag);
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
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnFocusChangeListener : Android.Runtime.IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public interface IOnClickListener : Android.Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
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
            public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                V = v;
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public View V { get; }

            public int ScrollX { get; }

            public int ScrollY { get; }

            public int OldScrollX { get; }

            public int OldScrollY { get; }
        }

        public class DragEventArgs : EventArgs
        {
            public bool Handled { get; set; } = true;
        }
    }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
    }

    public interface IViewManager : Android.Runtime.IJavaObject
    {
    }

    public class ViewGroup : View, IViewParent, IViewManager
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public int ChildCount => Children.Count;

        public View GetChildAt(int index)
        {
            return index >= 0 && index < Children.Count ? Children[index] : null;
        }

        public int IndexOfChild(View child)
        {
            return Children.IndexOf(child);
        }

        public virtual void AddView(View child)
        {
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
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

        public virtual void AddView(View child, LayoutParams layoutParams)
        {
            child.LayoutParameters = layoutParams;
            AddView(child, -1);
        }

        public virtual void AddView(View child, int width, int height)
        {
            AddView(child, new LayoutParams(width, height));
        }

        public virtual void RemoveView(View child)
        {
            if (child == null || !Children.Contains(child))
                return;
            if (child.HasFocus)
                child.FindWindow()?.ClearFocusOf(child);
            Children.Remove(child);
            child.ParentGroup = null;
        }

        public void RemoveViewAt(int index)
        {
            RemoveView(GetChildAt(index));
        }

        public virtual void RemoveAllViews()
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
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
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

        public GravityFlags Gravity { get; set; }

        public float DimAmount { get; set; }

        public SoftInput SoftInputMode { get; set; }

        public int CopyFrom(WindowManagerLayoutParams o)
        {
            Width = o.Width;
            Height = o.Height;
            Gravity = o.Gravity;
            DimAmount = o.DimAmount;
            SoftInputMode = o.SoftInputMode;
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

        public View CurrentFocus => Focused;

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public void SetBackgroundDrawable(Drawable drawable)
        {
            Decor.Background = drawable;
        }

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }

        public void SetSoftInputMode(SoftInput mode)
        {
            Attributes.SoftInputMode = mode;
        }

        public void SetGravity(GravityFlags gravity)
        {
            Attributes.Gravity = gravity;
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

        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext)
        {
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return Inflater.Inflate(Context, resource, root, attachToRoot);
        }
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void RemoveItem(int id);
        void SetGroupCheckable(int group, bool checkable, bool exclusive);
        void SetGroupVisible(int group, bool visible);
        void SetGroupEnabled(int group, bool enabled);
        bool HasVisibleItems { get; }
        void Clear();
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsChecked { get; }
        bool IsCheckable { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetTitle(int title);
        IMenuItem SetChecked(bool check);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(int iconRes);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Menu menu;
        Java.Lang.ICharSequence title;

        public MenuItem(Menu menu, int groupId, int itemId, int order, string title)
        {
            this.menu = menu;
            GroupId = groupId;
            ItemId = itemId;
            Order = order;
            this.title = new Android.Text.SpannableString(title ?? "");
        }

        public int ItemId { get; }

        public int GroupId { get; }

        public int Order { get; }

        public Java.Lang.ICharSequence TitleFormatted => title;

        public string Title => title?.ToString();

        public bool IsChecked { get; private set; }

        public bool IsCheckable { get; internal set; }

        internal bool Exclusive;

        public bool IsVisible { get; private set; } = true;

        public bool IsEnabled { get; private set; } = true;

        public int IconRes { get; private set; }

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

        public IMenuItem SetTitle(int value)
        {
            return SetTitle(Phone.AppContext.Resources.GetString(value));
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

        public IMenuItem SetCheckable(bool checkable)
        {
            IsCheckable = checkable;
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            menu.Changed();
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetIcon(int iconRes)
        {
            IconRes = iconRes;
            return this;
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
                    var item = new MenuItem(this, groupId, Phone.Res.IdOfReference(a.Android("id")), Items.Count, a.Text(a.Android("title")));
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

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(this, groupId, itemId, order, title);
            Items.Add(item);
            Changed();
            return item;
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

        public void SetGroupVisible(int group, bool visible)
        {
            foreach (var item in Items.Where(i => i.GroupId == group))
                item.SetVisible(visible);
        }

        public void SetGroupEnabled(int group, bool enabled)
        {
            foreach (var item in Items.Where(i => i.GroupId == group))
                item.SetEnabled(enabled);
        }

        public bool HasVisibleItems => Items.Any(i => i.IsVisible);

        public void Clear()
        {
            Items.Clear();
            Changed();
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
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
        }
    }

    public static class AnimationUtils
    {
        /// <summary>Animations are inert: the resource only has to exist.</summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            return new Animation();
        }
    }

    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        readonly float factor;

        public DecelerateInterpolator()
            : this(1f)
        {
        }

        public DecelerateInterpolator(float factor)
        {
            this.factor = factor;
        }

        public float GetInterpolation(float input)
        {
            return factor == 1f ? 1f - (1f - input) * (1f - input) : (float)(1.0 - Math.Pow(1.0 - input, 2 * factor));
        }
    }
}

namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject
    {
        float GetInterpolation(float input);
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    /// <summary>There is no soft keyboard: showing and hiding it are inert.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return windowToken != null;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            return view != null;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
        }
    }
}
