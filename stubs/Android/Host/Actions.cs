// Stand-in for the Android platform (Mono.Android cannot be had on this machine): what a person does with the
// phone - taps, typing, picking list items, menus, dialog buttons, scrolling - done through the views' own
// touch and key handling, for the host (stubs/Device, the tests). Each action runs as a UI item; Drain after it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;

namespace Android.StandIn
{
    public static partial class Phone
    {
        /// <summary>The fragments of an activity (added, in order, child fragments after their parent).</summary>
        public static IReadOnlyList<Android.Support.V4.App.Fragment> Fragments(Activity activity)
        {
            return (activity as Android.Support.V4.App.FragmentActivity)?.SupportFragmentManager.All().ToList()
                ?? new List<Android.Support.V4.App.Fragment>();
        }

        /// <summary>IsShown, and on the way up: on the current page of every pager, inside an open drawer, and not
        /// under a fragment's view that a FrameLayout stacks over it.</summary>
        public static bool OnScreen(View v)
        {
            if (v == null || !v.IsShown)
                return false;
            for (View child = v, parent = v.ParentGroup; parent != null; child = parent, parent = parent.ParentGroup)
            {
                if (parent is ViewPager pager && !pager.IsCurrentPageView(child))
                    return false;
                if (parent is Android.Support.V4.Widget.DrawerLayout drawer && !drawer.Shows(child))
                    return false;
                if (parent is FrameLayout frame && !(parent is ViewPager))
                {
                    var children = frame.Children;
                    for (int i = children.IndexOf(child) + 1; i < children.Count; i++)
                        if (children[i].IsFragmentRoot && children[i].Visibility == ViewStates.Visible)
                            return false;
                }
            }
            return true;
        }

        /// <summary>The item views of a ListView, Spinner (its drop-down items), RecyclerView, ViewPager (pages made so
        /// far, by position) or TabLayout (its tabs); empty for other views.</summary>
        public static IList<View> Items(View list)
        {
            switch (list)
            {
                case AdapterView a: return a.ItemViews();
                case RecyclerView r: return r.ItemViews();
                case ViewPager p: return p.Pages.Keys.Select(p.PageView).ToList();
                case TabLayout t: return t.ItemViews();
                default: return new List<View>();
            }
        }

        static Activity OwnerActivity(View v)
        {
            var decor = v.RootView as DecorView;
            return Activities.FirstOrDefault(a => a.Decor == decor);
        }

        /// <summary>A tap: down and up through the activity's DispatchTouchEvent to the view (Touch handlers, then
        /// focus or Click). False when nothing was clicked.</summary>
        public static bool Click(View v)
        {
            bool clicked = false;
            Run(() => clicked = Tap(v));
            return clicked;
        }

        /// <summary>Touches reach only the window on top (a dialog is modal), and not a view that a later sibling
        /// covering the whole parent (match_parent both ways, shown, taking touches - an overlay) lies under.</summary>
        static bool Reachable(View v)
        {
            if (v == null || v.RootView != TopWindow)
                return false;
            for (View child = v, parent = v.ParentGroup; parent != null; child = parent, parent = parent.ParentGroup)
            {
                if (!(parent is FrameLayout) && !(parent is RelativeLayout))
                    continue;
                var children = ((ViewGroup)parent).Children;
                for (int i = children.IndexOf(child) + 1; i < children.Count; i++)
                {
                    var over = children[i];
                    var lp = over.LayoutParameters;
                    if (over.Visibility == ViewStates.Visible && over.Clickable && lp != null && lp.Width == ViewGroup.LayoutParams.MatchParent && lp.Height == ViewGroup.LayoutParams.MatchParent)
                        return false;
                }
            }
            return true;
        }

        static bool Tap(View v)
        {
            if (!Reachable(v))
                return false;
            var counter = new ClickWatch(v);
            var activity = OwnerActivity(v);
            foreach (var action in new[] { MotionEventActions.Down, MotionEventActions.Up })
            {
                var e = MotionEvent.For(v, action);
                if (activity != null)
                    activity.DispatchTouchEvent(e);
                else
                    v.DispatchTouchEvent(e);
            }
            return counter.Clicked;
        }

        sealed class ClickWatch
        {
            readonly View view;
            public bool Clicked;

            public ClickWatch(View view)
            {
                this.view = view;
                view.Click += OnClick;
            }

            void OnClick(object sender, EventArgs e)
            {
                Clicked = true;
                view.Click -= OnClick;
            }
        }

        public static bool LongClick(View v)
        {
            bool done = false;
            Run(() => done = Reachable(v) && v.Enabled && v.LongClickable && v.PerformLongClick());
            return done;
        }

        /// <summary>Typing: taps the field when it has no focus, clears it and types the text a character at a time
        /// (each a text change, as a keyboard makes them). A SearchView gets the text in its query field; a final
        /// "\n" submits a SearchView's query. False when the field can't take typing (disabled, not focusable).</summary>
        public static bool Type(View v, string text)
        {
            bool typed = false;
            Run(() =>
            {
                bool submit = text.EndsWith("\n", StringComparison.Ordinal);
                text = text.TrimEnd('\n');
                var search = v as Android.Widget.SearchView;
                var field = search != null ? search.QueryView : v as EditText;
                if (field == null || !field.Enabled || !field.Focusable || !Reachable(field))
                    return;
                if (!field.IsFocused)
                {
                    Tap(field);
                    if (!field.IsFocused)
                        field.RequestFocus();
                }
                if (field.Text.Length > 0)
                    field.Text = "";
                foreach (char c in text)
                    field.Type(c);
                if (submit)
                    search?.Submit();
                typed = true;
            });
            return typed;
        }

        /// <summary>Spinner: selects item n (ItemSelected); ListView: taps item n (ItemClick); RecyclerView: taps item n;
        /// ViewPager: swipes to the next/previous page, or jumps to page n; TabLayout: taps tab n; SeekBar: drags to n
        /// (FromUser); RadioGroup: taps its n-th radio button.</summary>
        public static bool Pick(View v, int n)
        {
            bool done = false;
            Run(() =>
            {
                if (!Reachable(v))
                    return;
                switch (v)
                {
                    case Spinner s:
                        if (!s.Enabled || n < 0 || n >= s.Count)
                            return;
                        s.SetSelection(n);
                        done = true;
                        break;
                    case ListView l:
                        var items = l.ItemViews();
                        if (n < 0 || n >= items.Count)
                            return;
                        done = l.PerformItemClick(items[n], n);
                        break;
                    case RecyclerView r:
                        var views = r.ItemViews();
                        if (n < 0 || n >= views.Count)
                            return;
                        done = Tap(views[n]);
                        break;
                    case ViewPager p:
                        if (p.Adapter == null || n < 0 || n >= p.Adapter.Count)
                            return;
                        if (Math.Abs(n - p.CurrentItem) == 1)
                            p.Swipe(n > p.CurrentItem);
                        else
                            p.CurrentItem = n;
                        done = p.CurrentItem == n;
                        break;
                    case TabLayout t:
                        var tabs = t.ItemViews();
                        if (n < 0 || n >= tabs.Count)
                            return;
                        done = Tap(tabs[n]);
                        break;
                    case SeekBar sb:
                        if (!sb.Enabled)
                            return;
                        sb.DragTo(n);
                        done = true;
                        break;
                    case RadioGroup g:
                        var radios = g.Walk().OfType<RadioButton>().ToList();
                        if (n < 0 || n >= radios.Count)
                            return;
                        done = Tap(radios[n]);
                        break;
                }
            });
            return done;
        }

        /// <summary>Selects a menu item as a tap on it does: in an open drawer's menu, else in the current activity's
        /// bottom bar, else in a (closed) drawer's menu.</summary>
        public static bool Menu(int itemId)
        {
            bool done = false;
            Run(() =>
            {
                var root = CurrentActivity?.Decor;
                if (root == null || TopWindow != root)
                    return;
                foreach (var nav in root.Walk().OfType<NavigationView>().Where(OnScreen))
                {
                    var item = nav.Menu.FindItem(itemId);
                    if (item != null && item.IsVisible && ((Android.Views.MenuItem)item).IsEnabled)
                    {
                        nav.Select(item);
                        done = true;
                        return;
                    }
                }
                foreach (var bar in root.Walk().OfType<BottomNavigationView>())
                {
                    var item = bar.Menu.FindItem(itemId);
                    if (item != null && item.IsVisible && ((Android.Views.MenuItem)item).IsEnabled && OnScreen(bar))
                    {
                        bar.Select(item);
                        done = true;
                        return;
                    }
                }
                foreach (var nav in root.Walk().OfType<NavigationView>())
                {
                    var item = nav.Menu.FindItem(itemId);
                    if (item != null && item.IsVisible && ((Android.Views.MenuItem)item).IsEnabled)
                    {
                        nav.Select(item);
                        done = true;
                        return;
                    }
                }
            });
            return done;
        }

        /// <summary>Presses the button with this text (case ignored) in the top dialog: an AlertDialog button
        /// (its handler, then dismiss) or a visible TextView/Button in its custom view.</summary>
        public static bool Button(string text)
        {
            bool done = false;
            Run(() =>
            {
                var dialog = Dialogs.LastOrDefault();
                if (dialog == null)
                    return;
                foreach (var kv in dialog.Buttons)
                {
                    if (string.Equals(kv.Value.Text?.Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        dialog.Press(kv.Key);
                        done = true;
                        return;
                    }
                }
                var view = dialog.Window.DecorView.Walk().OfType<TextView>()
                    .FirstOrDefault(t => t.IsShown && t.Enabled && string.Equals(t.Text?.Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase) && t.Clickable);
                if (view != null)
                    done = Tap(view);
            });
            return done;
        }

        /// <summary>Scrolls a view (ScrollView, WebView, list) to its end; ScrollChange follows when it moved.</summary>
        public static bool Scroll(View v)
        {
            bool moved = false;
            Run(() =>
            {
                if (!Reachable(v))
                    return;
                int before = v.ScrollY;
                v.ScrollTo(v.ScrollX, v.MaxScrollY);
                moved = v.ScrollY != before;
            });
            return moved;
        }

        /// <summary>A key of the app's own keypad (KeyboardView): raises its Key event.</summary>
        public static void Key(Android.InputMethodServices.KeyboardView keypad, Keycode code)
        {
            Run(() => keypad.Press(code));
        }
    }
}
