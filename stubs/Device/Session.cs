// Stands in for a phone and its launcher, which these machines do not have. A Session starts the gateway
// stand-in (or uses a given address), points the app's service addresses at it, boots the Android
// stand-in with a data folder, starts the launcher activity and then works the app by typed commands,
// returning the screen as text after each one. Program.cs reads the commands from standard input;
// tests call Run directly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.Graphics.Drawables;
using Android.StandIn;
using Android.Support.Design.Internal;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Gateway;

namespace FastPass.Device
{
    /// <summary>
    /// One start of the app on the device: Start, then Run("command") as often as needed, then Dispose.
    /// </summary>
    public class Session : IDisposable
    {
        /// <summary>
        /// The gateway started by this session, or null when Start was given an address.
        /// </summary>
        public GatewayServer Gateway { get; private set; }

        public string GatewayUrl { get; private set; }

        public string DataDir { get; private set; }

        /// <summary>
        /// True after "home" sent the app to the background, until the next "home" brings it back.
        /// </summary>
        public bool InBackground { get; private set; }

        private bool ownsDataDir, booted;
        private int crashesSeen, loggedSeen;

        /// <summary>
        /// Starts the gateway on a free loopback port unless gatewayUrl is given, points the app at it,
        /// boots the phone on dataDir (a new temporary folder when null, removed by Dispose) and starts
        /// the launcher activity. remoteConfig holds "key=value" Remote Config server values.
        /// </summary>
        public static Session Start(string gatewayUrl = null, string dataDir = null, string[] remoteConfig = null)
        {
            var session = new Session();
            try
            {
                if (gatewayUrl == null)
                {
                    session.Gateway = GatewayServer.Start("http://127.0.0.1:0");
                    gatewayUrl = session.Gateway.BaseUrl;
                }
                session.GatewayUrl = gatewayUrl;
                GatewayServer.PointLibraryAt(gatewayUrl);

                if (dataDir == null)
                {
                    dataDir = Path.Combine(Path.GetTempPath(), "fastpass-device-" + Guid.NewGuid().ToString("N"));
                    session.ownsDataDir = true;
                }
                session.DataDir = Path.GetFullPath(dataDir);
                Directory.CreateDirectory(session.DataDir);

                // The app's build copies Resources/ and Properties/AndroidManifest.xml beside its assembly.
                Phone.Boot(typeof(FastPass.Droid.Resource).Assembly, AppContext.BaseDirectory, session.DataDir);
                session.booted = true;
                session.crashesSeen = Phone.Crashes.Count;
                session.loggedSeen = Phone.Logged.Count;
                foreach (string pair in remoteConfig ?? new string[0])
                {
                    int equals = pair.IndexOf('=');
                    Phone.SetRemoteConfig(pair.Substring(0, equals), pair.Substring(equals + 1));
                }
                Phone.Launch();
                return session;
            }
            catch
            {
                session.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Runs one command line and returns the screen after it (an error line first when the
        /// command could not be done).
        /// </summary>
        public string Run(string commandLine)
        {
            string line = (commandLine ?? "").Trim();
            string verb = FirstWord(line, out string rest);
            string error = null;
            try
            {
                error = Execute(verb.ToLowerInvariant(), rest);
            }
            catch (Exception e)
            {
                error = e.GetType().Name + ": " + e.Message;
            }
            return (error == null ? "" : "! " + error + "\n") + Show();
        }

        private string Execute(string verb, string rest)
        {
            View view;
            string error;
            switch (verb)
            {
                case "":
                case "show":
                    return null;
                case "type":
                    {
                        string id = FirstWord(rest, out string text);
                        if ((view = Find(id, out error)) == null)
                        {
                            return error;
                        }
                        // A final \n is the keyboard's Enter (it submits a search).
                        if (text.EndsWith("\\n", StringComparison.Ordinal))
                        {
                            text = text.Substring(0, text.Length - 2) + "\n";
                        }
                        return Act(() => Phone.Type(view, text)) ? null : id + " takes no typing (disabled or not a text field)";
                    }
                case "click":
                    if ((view = Find(rest, out error)) == null)
                    {
                        return error;
                    }
                    return Act(() => Phone.Click(view)) ? null : rest + " took no click (disabled or not clickable)";
                case "pick":
                    {
                        string id = FirstWord(rest, out string number);
                        if (!int.TryParse(number, out int n))
                        {
                            return "usage: pick ID N";
                        }
                        if ((view = Find(id, out error)) == null)
                        {
                            return error;
                        }
                        return Act(() => Phone.Pick(view, n)) ? null : id + " has no item " + n + " to pick";
                    }
                case "menu":
                    {
                        int itemId = Phone.IdOf("Id", rest);
                        if (itemId == 0)
                        {
                            return "no id named " + rest;
                        }
                        return Act(() => Phone.Menu(itemId)) ? null : "no bottom bar or drawer item " + rest + " on this screen";
                    }
                case "button":
                    return Act(() => Phone.Button(rest)) ? null : "no button \"" + rest + "\" in the top dialog";
                case "scroll":
                    if ((view = Find(rest, out error)) == null)
                    {
                        return error;
                    }
                    Act(() => Phone.Scroll(view));
                    return null;
                case "back":
                    Act(() => { Phone.Back(); return true; });
                    return null;
                case "home":
                    // The first "home" sends the app to the background; the next brings it back, as
                    // picking it from the recent apps does.
                    if (InBackground)
                    {
                        Act(() => { Phone.Return(); return true; });
                    }
                    else
                    {
                        Act(() => { Phone.Home(); return true; });
                    }
                    InBackground = !InBackground;
                    return null;
                case "network":
                    if (rest != "on" && rest != "off")
                    {
                        return "usage: network on|off";
                    }
                    Act(() => { Phone.Network = rest == "on"; return true; });
                    return null;
                case "choose":
                    if (Phone.PendingRequest == null)
                    {
                        return "nothing is waiting for a file";
                    }
                    string path = Path.GetFullPath(rest);
                    if (!File.Exists(path))
                    {
                        return "no file " + path;
                    }
                    return Act(() => Phone.Choose(path)) ? null : "nothing is waiting for a file";
                case "wait":
                    if (!int.TryParse(rest, out int ms) || ms < 0)
                    {
                        return "usage: wait MS";
                    }
                    Phone.Wait(ms);
                    return null;
                default:
                    return "unknown command " + verb + " (show, type ID TEXT, click ID, pick ID N, menu ID, button TEXT, scroll ID, back, home, network on|off, choose PATH, wait MS, quit)";
            }
        }

        /// <summary>
        /// Does a user's action (Phone runs it as a UI item), then lets what it posted run.
        /// </summary>
        private static bool Act(Func<bool> action)
        {
            bool done = action();
            Phone.Drain();
            return done;
        }

        private static string FirstWord(string text, out string rest)
        {
            text = (text ?? "").Trim();
            int space = text.IndexOfAny(new[] { ' ', '\t' });
            rest = space < 0 ? "" : text.Substring(space + 1).Trim();
            return space < 0 ? text : text.Substring(0, space);
        }

        /// <summary>
        /// Finds the view named ID (or ID#N: item N of list ID, or view ID inside item N of a list) on
        /// the screen: dialogs first, the top one first, then the current activity.
        /// </summary>
        private View Find(string name, out string error)
        {
            error = null;
            string idName = name.Split('#')[0];
            int id = Phone.IdOf("Id", idName);
            if (id == 0)
            {
                error = "no id named " + idName;
                return null;
            }
            List<Line> lines = Screen().OrderBy(l => l.Order).ToList();
            Line found = lines.FirstOrDefault(l => l.Name == name) ?? (name.Contains("#") ? null : lines.FirstOrDefault(l => l.Name.StartsWith(name + "#")));
            if (found != null)
            {
                return found.View;
            }
            bool hidden = Roots().Any(r => r.FindViewById(id) != null);
            error = name + (hidden ? " is not visible" : " is not on this screen");
            return null;
        }

        private IEnumerable<View> Roots()
        {
            foreach (var dialog in Phone.Dialogs)
            {
                View custom = Phone.DialogView(dialog);
                if (custom != null)
                {
                    yield return custom;
                }
            }
            if (Phone.CurrentActivity != null)
            {
                yield return Phone.RootView(Phone.CurrentActivity);
            }
        }

        /// <summary>
        /// A printed view: its name for look-ups, its line and the order of look-up (dialogs first).
        /// </summary>
        private class Line
        {
            public View View;
            public string Name;
            /// <summary>
            /// Null for a plain layout, which can be found but is not printed.
            /// </summary>
            public string Text;
            public int Order;
        }

        /// <summary>
        /// The visible views with an id or a text: the current activity's, then each dialog's.
        /// </summary>
        private List<Line> Screen()
        {
            var lines = new List<Line>();
            if (Phone.CurrentActivity != null)
            {
                Walk(Phone.RootView(Phone.CurrentActivity), "", 1, Phone.Dialogs.Count, lines);
            }
            int order = Phone.Dialogs.Count;
            foreach (var dialog in Phone.Dialogs)
            {
                order--;
                var head = new StringBuilder("dialog " + dialog.GetType().Name);
                string title = Phone.DialogTitle(dialog), message = Phone.DialogMessage(dialog);
                if (!string.IsNullOrEmpty(title))
                {
                    head.Append(" \"" + OneLine(title) + "\"");
                }
                if (!string.IsNullOrEmpty(message))
                {
                    head.Append(": " + OneLine(message));
                }
                foreach (string button in Phone.DialogButtons(dialog) ?? new List<string>())
                {
                    head.Append(" [" + button + "]");
                }
                lines.Add(new Line { Name = "", Text = head.ToString(), Order = int.MaxValue });
                View custom = Phone.DialogView(dialog);
                if (custom != null)
                {
                    Walk(custom, "", 1, order, lines);
                }
            }
            return lines;
        }

        private static void Walk(View view, string suffix, int depth, int order, List<Line> lines)
        {
            if (view == null || !Phone.OnScreen(view))
            {
                return;
            }
            string name = (Phone.NameOf(view.Id) ?? "-") + suffix;
            string indent = new string(' ', 2 * depth);
            if (view is RecyclerView || view is ListView)
            {
                var items = Phone.Items(view);
                lines.Add(new Line { View = view, Name = name, Order = order, Text = indent + name + " " + view.GetType().Name + " (" + items.Count + " items)" + Markers(view) });
                string listName = Phone.NameOf(view.Id) ?? "-";
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i] == null || !Phone.OnScreen(items[i]))
                    {
                        continue;
                    }
                    lines.Add(new Line { View = items[i], Name = listName + "#" + i, Order = order, Text = indent + "  " + Describe(items[i], listName + "#" + i) });
                    if (items[i] is ViewGroup row)
                    {
                        for (int c = 0; c < row.ChildCount; c++)
                        {
                            Walk(row.GetChildAt(c), "#" + i, depth + 2, order, lines);
                        }
                    }
                }
                return;
            }
            if (view is Spinner spinner)
            {
                var items = Phone.Items(spinner);
                var choices = items.Select((item, i) => i + " " + OneLine(TextOf(item)));
                int selected = spinner.SelectedItemPosition;
                string shown = selected >= 0 && selected < items.Count ? " \"" + OneLine(TextOf(items[selected])) + "\"" : "";
                lines.Add(new Line { View = view, Name = name, Order = order, Text = indent + name + " Spinner" + shown + Markers(view) + " {" + string.Join(" | ", choices) + "}" });
                return;
            }
            if (view is TabLayout || view is BottomNavigationItemView)
            {
                // Tabs and bottom bar items: one line with their labels (pick ID N, menu ID).
                string labels;
                if (view is TabLayout)
                {
                    var tabs = Phone.Items(view).Select(t => OneLine(TextOf(t))).ToList();
                    labels = " (" + tabs.Count + " tabs" + (tabs.All(t => t.Length == 0) ? "" : ": " + string.Join(" | ", tabs)) + ")";
                }
                else
                {
                    labels = " \"" + OneLine(TextOf(view)) + "\"" + (((BottomNavigationItemView)view).IsChecked ? " [checked]" : "");
                }
                lines.Add(new Line { View = view, Name = name, Order = order, Text = indent + name + " " + view.GetType().Name + labels + Markers(view) });
                if (view is BottomNavigationItemView tab)
                {
                    // Views the app adds to a bar item (the dashboard badge) follow its line.
                    for (int c = 1; c < tab.ChildCount; c++)
                    {
                        Walk(tab.GetChildAt(c), suffix, depth + 1, order, lines);
                    }
                }
                return;
            }
            string text = Describe(view, name);
            bool plain = !view.HasOnClickListeners && !text.Contains("\"") && Containers.Contains(view.GetType().Name);
            if (name != "-" + suffix || text.Contains("\""))
            {
                lines.Add(new Line { View = view, Name = name, Order = order, Text = plain ? null : indent + text });
            }
            if (view is NavigationView navigation)
            {
                // The drawer's menu items have no views: listed for the menu command.
                for (int i = 0; i < navigation.Menu.Size(); i++)
                {
                    IMenuItem item = navigation.Menu.GetItem(i);
                    if (item.IsVisible)
                    {
                        lines.Add(new Line { Name = "", Order = order, Text = indent + "  " + (Phone.NameOf(item.ItemId) ?? "-") + " MenuItem \"" + item.TitleFormatted + "\"" + (item.IsChecked ? " [checked]" : "") });
                    }
                }
            }
            if (view is ViewGroup group)
            {
                for (int c = 0; c < group.ChildCount; c++)
                {
                    Walk(group.GetChildAt(c), suffix, depth, order, lines);
                }
            }
        }

        /// <summary>
        /// Layout types that show nothing of their own: left out of the print unless they take clicks.
        /// </summary>
        private static readonly HashSet<string> Containers = new HashSet<string>
        {
            "View", "LinearLayout", "RelativeLayout", "FrameLayout", "CardView", "DrawerLayout", "Toolbar", "TableLayout",
            "TableRow", "GridLayout", "CoordinatorLayout", "AppBarLayout", "BottomNavigationView", "BottomNavigationMenuView",
        };

        /// <summary>
        /// One view's line: name, type, text (or [hint] when empty) and its markers.
        /// </summary>
        private static string Describe(View view, string name)
        {
            var line = new StringBuilder(name + " " + view.GetType().Name);
            if (view is TextView textView)
            {
                if (!string.IsNullOrEmpty(textView.Text))
                {
                    line.Append(" \"" + OneLine(textView.Text) + "\"");
                }
                else if (!string.IsNullOrEmpty(textView.Hint))
                {
                    line.Append(" [" + OneLine(textView.Hint) + "]");
                }
            }
            else if (view is ViewPager pager)
            {
                line.Append(" page " + pager.CurrentItem + " of " + (pager.Adapter?.Count ?? 0));
            }
            else if (view is ProgressBar progress && !progress.Indeterminate)
            {
                line.Append(" " + progress.Progress + " of " + progress.Max);
            }
            line.Append(Markers(view));
            if (view is Button && view.Background is ColorDrawable paint)
            {
                // The colour the app painted a button: its selection on the settings and quote screens.
                line.Append(" [bg #" + ((uint)paint.Color.ToArgb()).ToString("X8") + "]");
            }
            return line.ToString();
        }

        private static string Markers(View view)
        {
            return (view.Enabled ? "" : " [disabled]") + (view is CompoundButton button && button.Checked ? " [checked]" : "");
        }

        /// <summary>
        /// The texts inside a view (an item of a list or spinner), joined.
        /// </summary>
        private static string TextOf(View view)
        {
            if (view is TextView textView)
            {
                return textView.Text ?? "";
            }
            var texts = new List<string>();
            if (view is ViewGroup group)
            {
                for (int c = 0; c < group.ChildCount; c++)
                {
                    string text = TextOf(group.GetChildAt(c));
                    if (text.Length > 0)
                    {
                        texts.Add(text);
                    }
                }
            }
            return string.Join(" ", texts);
        }

        private static string OneLine(string text)
        {
            text = (text ?? "").Replace("\r", "").Replace("\n", " / ").Trim();
            return text.Length > 120 ? text.Substring(0, 117) + "..." : text;
        }

        /// <summary>
        /// The screen: the activity and its visible fragments, its views, the dialogs over it, then
        /// the toasts, notifications, intents for other apps and crashes new since the last print.
        /// </summary>
        public string Show()
        {
            var screen = new StringBuilder();
            var activity = Phone.CurrentActivity;
            if (activity == null)
            {
                screen.Append("== (no activity: the app is closed)");
            }
            else
            {
                screen.Append("== " + activity.GetType().Name);
                var fragments = Phone.Fragments(activity).Where(f => f.IsVisible && (f.View == null || Phone.OnScreen(f.View))).Select(f => f.GetType().Name).ToList();
                if (fragments.Count > 0)
                {
                    screen.Append(" | " + string.Join(", ", fragments));
                }
            }
            if (InBackground)
            {
                screen.Append(" (in the background)");
            }
            screen.Append('\n');
            foreach (Line line in Screen().Where(l => l.Text != null))
            {
                screen.Append(line.Text + "\n");
            }
            foreach (string toast in Phone.TakeToasts())
            {
                screen.Append("toast: " + OneLine(toast) + "\n");
            }
            foreach (var notification in Phone.TakeNotifications())
            {
                screen.Append("notification: \"" + OneLine(Phone.NotificationTitle(notification)) + "\" " + OneLine(Phone.NotificationText(notification)) + "\n");
            }
            foreach (var intent in Phone.TakeExternalIntents())
            {
                screen.Append("intent for another app: " + Phone.Describe(intent) + "\n");
            }
            if (Phone.PendingRequest != null)
            {
                screen.Append("waiting for a file (choose PATH): " + Phone.Describe(Phone.PendingRequest) + "\n");
            }
            foreach (Exception crash in Take(Phone.Crashes, ref crashesSeen))
            {
                screen.Append("crash: " + Error(crash) + "\n");
            }
            foreach (Exception logged in Take(Phone.Logged, ref loggedSeen))
            {
                screen.Append("logged: " + Error(logged) + "\n");
            }
            return screen.ToString();
        }

        /// <summary>
        /// The exceptions added to a list (which background threads also fill) since the last look.
        /// </summary>
        private static List<Exception> Take(List<Exception> list, ref int seen)
        {
            lock (list)
            {
                var news = list.Skip(seen).ToList();
                seen = list.Count;
                return news;
            }
        }

        /// <summary>
        /// An exception's type, message and the method that threw it.
        /// </summary>
        private static string Error(Exception e)
        {
            string where = e.TargetSite == null ? "" : " (in " + e.TargetSite.DeclaringType?.Name + "." + e.TargetSite.Name + ")";
            return e.GetType().Name + ": " + OneLine(e.Message) + where;
        }

        public void Dispose()
        {
            if (booted)
            {
                Phone.Reset(false);
                booted = false;
            }
            if (Gateway != null)
            {
                Gateway.Stop();
                Gateway = null;
            }
            if (ownsDataDir && Directory.Exists(DataDir))
            {
                Directory.Delete(DataDir, true);
            }
        }
    }
}
