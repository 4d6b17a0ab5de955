// Stand-in for the Android platform's Android.Widget and Android.Webkit namespaces (Mono.Android cannot be had
// on this machine): widgets keep what is set and raise their events as Android does (TextWatcher events on
// every text change, ItemSelected after an adapter or a selection is set, ProgressChanged with FromUser...).
// Plain managed code with only the members the app uses; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.StandIn;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public float WeightSum { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

    }

    public class AbsoluteLayout : ViewGroup
    {

        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>Nothing is measured: the content counts 50 px for each visible view in it.</summary>
        internal override int MaxScrollY => Math.Max(0, Walk().Count(v => v != this && v.IsShown && !(v is ViewGroup)) * 50 - Height);

        public override void ScrollTo(int x, int y)
        {
            base.ScrollTo(x, Math.Max(0, Math.Min(y, MaxScrollY)));
        }

        public bool FullScroll(FocusSearchDirection direction)
        {
            ScrollTo(0, direction == FocusSearchDirection.Up ? 0 : MaxScrollY);
            return true;
        }

    }

    public class HorizontalScrollView : FrameLayout
    {

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

    }

    public class TextView : View
    {
        string text = "";
        IInputFilter[] filters = new IInputFilter[0];
        Editable editable;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2
        }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>Setting it raises AfterTextChanged every time, also from inside a handler, as Android
        /// does.</summary>
        public string Text
        {
            get => text;
            set => SetTextInternal(value);
        }

        public string Hint { get; set; }

        public string Error { get; set; }

        public Typeface Typeface { get; set; }

        /// <summary>Nothing is drawn; the colour is kept for the host.</summary>
        internal int TextColor = unchecked((int)0xFF000000);

        public bool ShowSoftInputOnFocus { get; set; } = true;

        internal int MaxLines = int.MaxValue;

        /// <summary>The android:inputType of the layout ("number", "numberDecimal", "textPassword"...), or null.</summary>
        internal string InputKind;

        /// <summary>
        /// The buffer type is ignored and the text is kept as a plain string, while Android stores
        /// it as a normal, spannable or editable buffer according to the type.
        /// </summary>
        public void SetText(string value, BufferType type)
        {
            SetTextInternal(value);
        }

        public void SetText(int resid)
        {
            SetTextInternal(Context.GetString(resid));
        }

        public void SetTextColor(Color color)
        {
            TextColor = color.ToArgb();
        }

        public void SetFilters(IInputFilter[] filters)
        {
            this.filters = filters ?? new IInputFilter[0];
            // Re-setting the current text here truncates it to any new length filter and raises
            // AfterTextChanged, while Android's setFilters leaves the present text as it is and
            // calls no watcher.
            SetTextInternal(text);
        }

        public void SetMaxLines(int maxLines)
        {
            MaxLines = maxLines;
        }

        public void SetSingleLine(bool singleLine)
        {
            MaxLines = singleLine ? 1 : int.MaxValue;
        }

        /// <summary>Sets the text; cursor is where an editable field's cursor ends up (0 for text set by code, as
        /// Android's setText; after the character for typing) before the watchers run.</summary>
        internal void SetTextInternal(string value, int cursor = 0)
        {
            value = value ?? "";
            // Only length filters take effect in this stub; Android runs every filter in the array
            // over the new text, so other filter kinds change nothing here.
            foreach (var f in filters.OfType<InputFilterLengthFilter>())
                if (value.Length > f.Max)
                    value = value.Substring(0, f.Max);
            string old = text;
            text = value;
            OnTextChanging(Math.Min(cursor, value.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable ?? (editable = new Editable(this))));
            OnTextSet(old, value);
        }

        internal virtual void OnTextChanging(int cursor)
        {
        }

        internal virtual void OnTextSet(string oldText, string newText)
        {
        }

        /// <summary>Whether typing this character is possible (a number field takes digits).</summary>
        internal bool Accepts(char c)
        {
            switch (InputKind)
            {
                case "number": return char.IsDigit(c);
                case "numberDecimal": return char.IsDigit(c) || c == '.' || c == ',';
                case "phone": return char.IsDigit(c) || "+-() #*".IndexOf(c) >= 0;
                default: return true;
            }
        }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.Android("maxLength") is string max)
                filters = new IInputFilter[] { new InputFilterLengthFilter(int.Parse(max)) };
            if (a.Android("text") is string t)
                text = a.Text(t);
            if (a.Android("hint") is string h)
                Hint = a.Text(h);
            if (a.Android("inputType") is string it)
                InputKind = it.Split('|')[0];
            if (a.Android("singleLine") == "true")
                MaxLines = 1;
        }

        public override string ToString() => GetType().Name + "{" + text + "}";

        sealed class Editable : Java.Lang.Object, IEditable
        {
            readonly TextView owner;

            public Editable(TextView owner)
            {
                this.owner = owner;
            }

            public override string ToString() => owner.text;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Init();
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        void Init()
        {
            Clickable = true;
            FocusableInTouchMode = true;
        }

        /// <summary>The cursor: typing inserts there.</summary>
        internal int SelectionStart;

        public void SetSelection(int index)
        {
            if (index < 0 || index > Text.Length)
                throw new IndexOutOfRangeException("setSelection(" + index + ") out of bounds; length=" + Text.Length);
            SelectionStart = index;
        }

        /// <summary>Keys typed into the focused field (the app's own keypad sends them through DispatchKeyEvent).</summary>
        internal override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (!Enabled)
                return false;
            if (keyCode == Keycode.Del)
            {
                int at = Math.Min(SelectionStart, Text.Length);
                if (at > 0)
                    SetTextInternal(Text.Remove(at - 1, 1), at - 1);
                return true;
            }
            char c = e.Character;
            if (c == '\0')
                return false;
            Type(c);
            return true;
        }

        /// <summary>A typed character goes in at the cursor (a number field drops what it can't take).</summary>
        internal void Type(char c)
        {
            if (!Accepts(c))
                return;
            int at = Math.Min(SelectionStart, Text.Length);
            SetTextInternal(Text.Insert(at, c.ToString()), at + 1);
        }

        internal override void OnTextChanging(int cursor)
        {
            SelectionStart = cursor;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

    }

    public class Button : TextView
    {

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                // Every RadioGroup among the ancestors is told, not only the direct parent;
                // Android's RadioGroup groups only the RadioButtons that are its own direct
                // children.
                for (var p = ParentGroup; p != null; p = p.ParentGroup)
                    (p as RadioGroup)?.ChildChecked(this, value);
            }
        }

        internal virtual void Toggle()
        {
            Checked = !Checked;
        }

        /// <summary>A tap toggles, then the click handlers run, as Android's CompoundButton.performClick.</summary>
        internal override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.Android("checked") == "true")
                isChecked = true;
        }
    }

    public class Switch : CompoundButton
    {

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioButton : CompoundButton
    {

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>A tap checks a radio button; it never unchecks it.</summary>
        internal override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    /// <summary>Checking one of its radio buttons unchecks the others.</summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal void ChildChecked(CompoundButton button, bool isChecked)
        {
            if (!isChecked)
                return;
            // Walks all descendants of the group, so nested radio buttons are unchecked too,
            // unlike Android, where a radio button inside a child layout is not part of the group.
            foreach (var other in Walk().OfType<RadioButton>().Where(r => r != button && r.Checked))
                other.Checked = false;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>What the image shows: a bitmap, a Uri or a resource.</summary>
        internal object Image;

        public void SetImageBitmap(Bitmap bm) => Image = bm;

        public void SetImageURI(Android.Net.Uri uri) => Image = uri;

        public void SetImageResource(int resId) => Image = resId == 0 ? null : Drawable.FromResource(Context, resId);

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.Android("src") is string src)
                Image = Drawable.FromAttribute(Context, src);
        }
    }

    public class ImageButton : ImageView
    {

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }

    public class ProgressBar : View
    {
        int progress;
        int max = 100;

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Indeterminate { get; set; }

        public Drawable ProgressDrawable { get; set; } = new Drawable();

        public int Max
        {
            get => max;
            set
            {
                max = Math.Max(0, value);
                if (progress > max)
                    progress = max;
            }
        }

        public int Progress
        {
            get => progress;
            set => SetProgressInternal(value, false);
        }

        public void IncrementProgressBy(int diff)
        {
            SetProgressInternal(progress + diff, false);
        }

        internal void SetProgressInternal(int value, bool fromUser)
        {
            value = Math.Max(0, Math.Min(max, value));
            if (value == progress)
                return;
            progress = value;
            OnProgressChanged(fromUser);
        }

        internal virtual void OnProgressChanged(bool fromUser)
        {
        }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.Android("indeterminate") == "true")
                Indeterminate = true;
            if (a.Android("max") is string m)
                max = int.Parse(m);
            if (a.Android("progress") is string p)
                progress = int.Parse(p);
        }
    }

    public abstract class AbsSeekBar : ProgressBar
    {

        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class SeekBar : AbsSeekBar
    {

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        internal override void OnProgressChanged(bool fromUser)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(Progress, fromUser));
        }

        /// <summary>The user drags the thumb to a value.</summary>
        internal void DragTo(int value)
        {
            SetProgressInternal(value, true);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(int progress, bool fromUser)
            {
                Progress = progress;
                FromUser = fromUser;
            }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }

    public class VideoView : View
    {

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal Android.Net.Uri Video;

        public bool IsPlaying { get; private set; }

        internal int CurrentPosition;

        public void SetVideoURI(Android.Net.Uri uri)
        {
            Video = uri;
        }

        public void Start() => IsPlaying = true;

        public void SeekTo(int msec) => CurrentPosition = msec;
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The context and duration are ignored; Show only hands the text to the phone host, and
        /// nothing is timed or displayed as Android would.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show() => Phone.ToastShown(text);
    }

    // ---- adapters ----

    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver>();

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public void RegisterDataSetObserver(Android.Database.DataSetObserver observer)
        {
            observers.Add(observer);
        }

        public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer)
        {
            observers.Remove(observer);
        }

        public void NotifyDataSetChanged()
        {
            foreach (var o in observers.ToList())
                o.OnChanged();
        }
    }

    /// <summary>Items shown as text views (android's simple_list_item_1 and the like, or an app layout holding a
    /// TextView). The items are copied when the adapter is made, as Xamarin hands Java a copy of a .NET list.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        internal readonly List<object> Items;
        readonly int resource;
        int dropDownResource;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects) : this(context, textViewResourceId, (IEnumerable)objects)
        {
        }

        internal ArrayAdapter(Context context, int resource, IEnumerable objects)
        {
            Context = context;
            this.resource = resource;
            dropDownResource = resource;
            Items = objects == null ? new List<object>() : objects.Cast<object>().Select(o => o is Java.Lang.Object j ? Java.Lang.Object.Unwrap(j) : o).ToList();
        }

        public Context Context { get; }

        public override int Count => Items.Count;

        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(Items[position]);

        public int GetPosition(Java.Lang.Object item)
        {
            object value = Java.Lang.Object.Unwrap(item);
            return Items.FindIndex(i => Equals(i, value));
        }

        public void SetDropDownViewResource(int resource)
        {
            dropDownResource = resource;
        }

        public override View GetView(int position, View convertView, ViewGroup parent) => ItemView(position, convertView, parent, resource);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => ItemView(position, convertView, parent, dropDownResource);

        View ItemView(int position, View convertView, ViewGroup parent, int layout)
        {
            View view = convertView;
            if (view == null)
            {
                // A layout the app's resources do not name, such as Android's own
                // simple_list_item_1, gives a bare TextView with id text1 instead of inflating
                // that framework layout as Android does.
                if (Phone.Res.NameOf(layout, "Layout") == null)
                    view = new TextView(Context) { Id = Android.Resource.Id.Text1 };
                else
                    view = LayoutInflater.From(Context).Inflate(layout, parent, false);
            }
            var text = view as TextView ?? throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            text.Text = GetItem(position)?.ToString() ?? "";
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, (IEnumerable)objects)
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, (IEnumerable)objects)
        {
        }

        public new T GetItem(int position) => (T)Items[position];

        public int GetPosition(T item) => Items.FindIndex(i => Equals(i, item));
    }

    // ---- adapter views ----

    public abstract class AdapterView : ViewGroup
    {
        const int InvalidPosition = -1;

        int selected = InvalidPosition;
        int notified = InvalidPosition;
        bool notifyPosted;
        bool layoutPosted;
        readonly Observer observer;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            observer = new Observer(this);
        }

        internal abstract IAdapter RawAdapter { get; }

        public int SelectedItemPosition => selected;

        public Java.Lang.Object SelectedItem => selected >= 0 && RawAdapter != null && selected < RawAdapter.Count ? RawAdapter.GetItem(selected) : null;

        internal int Count => RawAdapter?.Count ?? 0;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public virtual void SetSelection(int position)
        {
            SetSelectedInternal(position);
        }

        internal bool PerformItemClick(View view, int position)
        {
            if (ItemClick == null)
                return false;
            ItemClick(this, new ItemClickEventArgs(view, position));
            return true;
        }

        internal void SetSelectedInternal(int position)
        {
            selected = position;
            if (notifyPosted)
                return;
            notifyPosted = true;
            Post(() =>
            {
                notifyPosted = false;
                if (selected == notified)
                    return;
                notified = selected;
                if (selected >= 0 && RawAdapter != null && selected < RawAdapter.Count)
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(SelectedView, selected));
            });
        }

        internal virtual View SelectedView => null;

        /// <summary>A new adapter: selection restarts (a spinner selects its first item, which is announced).</summary>
        internal void AdapterChanged(IAdapter old, IAdapter adapter, bool selectsFirst)
        {
            old?.UnregisterDataSetObserver(observer);
            adapter?.RegisterDataSetObserver(observer);
            notified = InvalidPosition;
            if (selectsFirst)
                SetSelectedInternal(adapter != null && adapter.Count > 0 ? 0 : InvalidPosition);
            else
                selected = InvalidPosition;
            RequestLayoutPass();
        }

        void DataChanged()
        {
            int count = RawAdapter?.Count ?? 0;
            if (selected >= count)
                SetSelectedInternal(count > 0 ? count - 1 : InvalidPosition);
            else if (selected < 0 && count > 0 && this is AbsSpinner)
                SetSelectedInternal(0);
            RequestLayoutPass();
        }

        internal void RequestLayoutPass()
        {
            if (layoutPosted)
                return;
            layoutPosted = true;
            Post(() =>
            {
                layoutPosted = false;
                Layout();
            });
        }

        /// <summary>Builds the item views from the adapter (after the current UI item, as a layout pass).</summary>
        internal abstract void Layout();

        /// <summary>The item views by position.</summary>
        internal abstract IList<View> ItemViews();

        sealed class Observer : Android.Database.DataSetObserver
        {
            readonly AdapterView owner;

            public Observer(AdapterView owner)
            {
                this.owner = owner;
            }

            public override void OnChanged() => owner.DataChanged();
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View view, int position)
            {
                View = view;
                Position = position;
            }

            public View View { get; }

            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(View view, int position)
            {
                View = view;
                Position = position;
            }

            public View View { get; }

            public int Position { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public abstract T Adapter { get; set; }

        internal override IAdapter RawAdapter => Adapter;
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter adapter;

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override IListAdapter Adapter
        {
            get => adapter;
            set
            {
                var old = adapter;
                adapter = value;
                AdapterChanged(old, value, false);
            }
        }

        /// <summary>One item view per position, made by the adapter.</summary>
        internal override void Layout()
        {
            RemoveAllViews();
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
            {
                // Every position gets a newly made view with a null convertView, so all rows exist
                // at once; Android's ListView makes views only for visible rows and passes
                // recycled views back to the adapter.
                var v = adapter.GetView(i, null, this);
                if (v != null)
                {
                    v.ParentGroup?.RemoveView(v);
                    AddView(v);
                }
            }
        }

        internal override IList<View> ItemViews() => Children.ToList();

        internal override int MaxScrollY => Math.Max(0, Children.Count * 50 - Height);
    }

    public class ListView : AbsListView
    {

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        readonly List<View> dropDown = new List<View>();

        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>Attaching an adapter selects its first item; ItemSelected follows after the current UI item.</summary>
        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                var old = adapter;
                adapter = value;
                AdapterChanged(old, value, true);
            }
        }

        internal override View SelectedView => Children.FirstOrDefault();

        /// <summary>Shows the selected item's view; keeps one drop-down view per item for the host.</summary>
        internal override void Layout()
        {
            RemoveAllViews();
            dropDown.Clear();
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
                dropDown.Add(adapter.GetDropDownView(i, null, this));
            int s = SelectedItemPosition;
            if (s >= 0 && s < adapter.Count)
            {
                var v = adapter.GetView(s, null, this);
                if (v != null)
                {
                    v.ParentGroup?.RemoveView(v);
                    AddView(v);
                }
            }
        }

        internal override IList<View> ItemViews() => dropDown.ToList();

        public override void SetSelection(int position)
        {
            base.SetSelection(position);
            RequestLayoutPass();
        }
    }

    public class Spinner : AbsSpinner
    {

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Prompt { get; set; }

        internal override void ReadAttributes(AttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.Android("prompt") is string p)
                Prompt = a.Text(p);
            if (a.Android("entries") is string entries)
            {
                int id = Phone.Res.IdOfReference(entries);
                var values = Phone.Res.Array(Phone.Res.NameOf(id, "Array") ?? "") ?? new string[0];
                Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, values);
            }
        }
    }

    public class SearchView : LinearLayout
    {
        readonly SearchAutoComplete query;
        string lastQuery = "";

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The children Android's SearchView builds, in its order: search_bar holds
            // [badge, search button, search_edit_frame[mag icon, search_plate[search_src_text, close], ...], submit area].
            var bar = new LinearLayout(context);
            var editFrame = new LinearLayout(context);
            var plate = new LinearLayout(context);
            query = new SearchAutoComplete(context, this);
            plate.AddView(query);
            plate.AddView(new ImageView(context));
            editFrame.AddView(new ImageView(context));
            editFrame.AddView(plate);
            bar.AddView(new TextView(context) { Visibility = ViewStates.Gone });
            bar.AddView(new ImageView(context));
            bar.AddView(editFrame);
            bar.AddView(new LinearLayout(context));
            AddView(bar);
            Clickable = true;
        }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        /// <summary>The query text (for the host).</summary>
        public string Query => query.Text;

        internal bool Iconified = true;

        public void SetQueryHint(string hint)
        {
            query.Hint = hint;
        }

        public void SetIconifiedByDefault(bool iconified)
        {
            Iconified = iconified;
        }

        public void OnActionViewExpanded()
        {
            Iconified = false;
        }

        /// <summary>Sets the query text (QueryTextChange when it differs) and, when asked and not empty, submits it.</summary>
        public void SetQuery(string value, bool submit)
        {
            query.Text = value;
            if (submit && !string.IsNullOrWhiteSpace(value))
                Submit();
        }

        internal void Submit()
        {
            QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(query.Text));
        }

        internal void QueryChanged(string text)
        {
            if (text == lastQuery)
                return;
            lastQuery = text;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(text));
        }

        internal SearchAutoComplete QueryView => query;

        internal override bool RequestFocusCore() => query.RequestFocus();

        public override void ClearFocus()
        {
            query.ClearFocus();
            base.ClearFocus();
        }

        public class SearchAutoComplete : AutoCompleteTextView
        {
            readonly SearchView owner;

            public SearchAutoComplete(Context context) : base(context)
            {
            }

            internal SearchAutoComplete(Context context, SearchView owner) : base(context)
            {
                this.owner = owner;
            }

            internal override void OnTextSet(string oldText, string newText)
            {
                base.OnTextSet(oldText, newText);
                owner?.QueryChanged(newText);
            }
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(string newText)
            {
                NewText = newText;
            }

            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(string query)
            {
                Query = query;
            }

            public string Query { get; }
        }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged()
        {
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    /// <summary>Shows nothing, but has the geometry of what it loaded: 20 px a line of 40 characters of text
    /// (markup stripped) plus 20 px a block element; a page from the web counts 2000 px.</summary>
    public class WebView : Android.Widget.AbsoluteLayout
    {

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        internal string Url;

        internal string Content;

        public int ContentHeight { get; private set; }

        /// <summary>
        /// Fixed at 1; Android's WebView reports its current zoom scale, which changes as the page
        /// is zoomed.
        /// </summary>
        public float Scale => 1f;

        public void LoadData(string data, string mimeType, string encoding)
        {
            Content = data ?? "";
            string text = Regex.Replace(Content, "<[^>]*>", " ");
            text = Regex.Replace(System.Net.WebUtility.HtmlDecode(text), "\\s+", " ").Trim();
            int blocks = Regex.Matches(Content, "<(p|br|div|li|h[1-6]|tr)\\b", RegexOptions.IgnoreCase).Count;
            ContentHeight = (text.Length + 39) / 40 * 20 + blocks * 20;
        }

        public void LoadUrl(string url)
        {
            Url = url;
            Content = null;
            ContentHeight = 2000;
        }

        internal override int MaxScrollY => Math.Max(0, (int)Math.Floor(ContentHeight * Scale) - Height);

        public override void ScrollTo(int x, int y)
        {
            base.ScrollTo(x, Math.Max(0, Math.Min(y, MaxScrollY)));
        }
    }

    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// A fixed table of fifteen extensions, looked up ignoring case; Android's map knows many
        /// more types, so any other extension gives null in this stub.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["pdf"] = "application/pdf",
            ["jpg"] = "image/jpeg",
            ["jpeg"] = "image/jpeg",
            ["png"] = "image/png",
            ["gif"] = "image/gif",
            ["webp"] = "image/webp",
            ["bmp"] = "image/bmp",
            ["txt"] = "text/plain",
            ["html"] = "text/html",
            ["htm"] = "text/html",
            ["doc"] = "application/msword",
            ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel",
            ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["zip"] = "application/zip"
        };

        MimeTypeMap()
        {
        }

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        /// <summary>The extension of a URL's last path segment, as Android's: only [A-Za-z0-9_.~!*'()=-] names count.</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return "";
            int cut = url.IndexOfAny(new[] { '#', '?' });
            if (cut >= 0)
                url = url.Substring(0, cut);
            string name = url.Substring(url.LastIndexOf('/') + 1);
            if (name.Length == 0 || !Regex.IsMatch(name, "^[A-Za-z0-9_.~!*'()=-]+$"))
                return "";
            int dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : "";
        }

        public string GetMimeTypeFromExtension(string extension)
        {
            return extension != null && types.TryGetValue(extension, out var t) ? t : null;
        }
    }
}
