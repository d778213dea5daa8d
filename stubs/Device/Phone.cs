// Stand-in for the phone. It does the host's part and no more: creates the app's [Application]
// class and calls OnCreate, then its MainLauncher activity and calls OnCreate, runs the main
// thread, shows the page on screen as text and takes commands:
//   tap N, type N TEXT, pick N INDEX, set N VALUE, scroll N, refresh N, back, menu, screen,
//   home (the user leaves the app), return (opens it again), quit (leaves it for good).
using System;
using System.Collections.Generic;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AApplication = Android.App.Application;

namespace Device
{
    public class Phone
    {
        private static Thread _mainThread;
        private static int _requests;
        private readonly List<Action> _actions = new List<Action>();
        private readonly HashSet<Cell> _appeared = new HashSet<Cell>();
        private Android.App.Activity _activity;
        private bool _away;

        /// <summary>
        /// Starts the app in this process on the phone's main thread and waits until it settles.
        /// </summary>
        public static Phone Start()
        {
            // On a phone, the app's private files folder that Personal points to already exists;
            // on this host it may not, so it is made before the app starts.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            if (_mainThread == null)
            {
                // The app's database calls wait on one connection; enough pool threads keep
                // them from holding up the rest of its work.
                ThreadPool.SetMinThreads(32, 32);
                MainThread.UnhandledException += e => Console.WriteLine("[error] " + e);
                DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
                {
                    if (listener.Name == "HttpHandlerDiagnosticListener")
                    {
                        listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                        {
                            if (e.Key.EndsWith("HttpRequestOut.Start")) Interlocked.Increment(ref _requests);
                            if (e.Key.EndsWith("HttpRequestOut.Stop")) Interlocked.Decrement(ref _requests);
                        }), name => name.StartsWith("System.Net.Http.HttpRequestOut"));
                    }
                }));
                _mainThread = new Thread(MainThread.Run) { IsBackground = true, Name = "main" };
                _mainThread.Start();
            }
            var app = Assembly.Load("ALNEVEX.Droid");
            var applicationType = app.GetTypes().Single(t => t.GetCustomAttribute<Android.App.ApplicationAttribute>() != null);
            var activityType = app.GetTypes().Single(t => t.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
            var phone = new Phone();
            phone.Run(() =>
            {
                // A real phone creates the application around a live Java handle; here it gets a
                // zero handle it does not own, so no Java object backs it.
                var application = (AApplication)Activator.CreateInstance(applicationType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                AApplication.Attach(application);
                application.OnCreate();
                phone._activity = (Android.App.Activity)Activator.CreateInstance(activityType);
                // Passing null matches a fresh launch on a phone, where the activity gets no saved
                // state.
                phone._activity.PerformCreate(null);
            });
            return phone;
        }

        /// <summary>
        /// Runs the action on the main thread, then lets pending work settle.
        /// </summary>
        public void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                MainThread.Post(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null)
            {
                Console.WriteLine("[error] " + error.Message);
            }
            Settle();
        }

        /// <summary>
        /// Waits (at most 15 s) until no request is on the network, every async method the app
        /// started on the main thread has finished, and the main thread has had nothing to do for
        /// 300 ms; then looks once more after 150 ms, as a request may start a moment after the call
        /// that makes it.
        /// </summary>
        public static void Settle()
        {
            var end = DateTime.UtcNow.AddSeconds(15);
            bool Busy() => _requests > 0 || MainThread.Operations > 0 || MainThread.Pending > 0 || DateTime.UtcNow - MainThread.LastActivity < TimeSpan.FromMilliseconds(300);
            while (DateTime.UtcNow < end)
            {
                if (!Busy())
                {
                    Thread.Sleep(150);
                    if (!Busy())
                    {
                        return;
                    }
                }
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Carries out one command and gives the screen after it.
        /// </summary>
        public string Do(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 3);
            if (_away && parts[0] != "return" && parts[0] != "quit")
            {
                return HomeScreen;
            }
            var root = FormsApplicationActivity.Current.MainPage as MasterDetailPage;
            var number = 0;
            if (parts.Length > 1 && (!int.TryParse(parts[1], out number) || number < 1 || number > _actions.Count))
            {
                return "no element " + parts[1];
            }
            var element = number > 0 ? Elements[number - 1] : null;
            switch (parts[0])
            {
                case "tap": Run(_actions[number - 1]); break;
                case "type": Run(() => ((Entry)element).Text = parts.Length > 2 ? parts[2] : ""); break;
                case "pick": Run(() => ((Picker)element).SelectedIndex = int.Parse(parts[2])); break;
                case "set":
                    Run(() =>
                    {
                        var value = double.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
                        if (element is Slider slider) slider.Value = value; else ((Stepper)element).Value = value;
                    });
                    break;
                case "scroll": Run(() => Appear((ListView)element, int.MaxValue)); break;
                case "refresh": Run(() => ((ListView)element).SendRefreshing()); break;
                case "back": Run(() => FormsApplicationActivity.Current.MainPage.SendBackButtonPressed()); break;
                case "menu": Run(() => root.IsPresented = !root.IsPresented); break;
                case "screen": break;
                case "home":
                    Run(_activity.PerformLeave);
                    _away = true;
                    return HomeScreen;
                case "return":
                    if (_away)
                    {
                        _away = false;
                        Run(_activity.PerformReturn);
                    }
                    break;
                case "quit":
                    // The user leaves the app before the phone lets it go.
                    return _away ? "" : Do("home");
                default: return "unknown command: " + command;
            }
            return Screen();
        }

        private List<object> Elements { get; } = new List<object>();

        private const string HomeScreen = "== Home screen (return opens the app)";

        /// <summary>
        /// The page on screen as text: the menu while it is open, else the top page of the shown
        /// section. Elements a user can act on are numbered [n]; shown lists raise appearing for
        /// their first 8 rows. It is drawn again after the work this starts has settled, until it
        /// no longer changes.
        /// </summary>
        public string Screen()
        {
            string text = null, before;
            var renders = 0;
            do
            {
                before = text;
                Run(() => text = Render());
            }
            while (text != before && ++renders < 5);
            return text;
        }

        private string Render()
        {
            _actions.Clear();
            Elements.Clear();
            var page = FormsApplicationActivity.ShownPages().Last(p => !(p is MasterDetailPage || p is NavigationPage));
            var root = FormsApplicationActivity.Current.MainPage as MasterDetailPage;
            if (root != null && root.IsPresented)
            {
                page = root.Master;
            }
            var text = new StringBuilder();
            text.AppendLine("== " + page.Title);
            if (page is ContentPage content)
            {
                Walk(content.Content, text);
            }
            foreach (var item in page.ToolbarItems)
            {
                Line(text, item, "(Toolbar) " + item.Text, () => ((IMenuItemController)item).Activate());
            }
            return text.ToString().TrimEnd();
        }

        private void Line(StringBuilder text, object element, string line, Action action)
        {
            if (action != null)
            {
                _actions.Add(action);
                Elements.Add(element);
                text.Append($"[{_actions.Count}] ");
            }
            text.AppendLine(line);
        }

        private void Walk(Element element, StringBuilder text)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            var view = element as View;
            var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps != null && taps.Any())
            {
                Line(text, element, string.Join(" · ", Texts(element)), () => taps.ForEach(t => t.SendTapped(view)));
                return;
            }
            switch (element)
            {
                case Label label:
                    var labelText = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrWhiteSpace(labelText)) text.AppendLine(labelText);
                    return;
                case Button button:
                    Line(text, button, "(Button) " + button.Text, () => button.SendClicked());
                    return;
                case Entry entry:
                    Line(text, entry, $"(Entry) {entry.Placeholder}: {entry.Text}", () => entry.Focus());
                    return;
                case Picker picker:
                    Line(text, picker, $"(Picker) {picker.Title}: {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "")}", () => picker.Focus());
                    return;
                case Switch toggle:
                    Line(text, toggle, "(Switch) " + (toggle.IsToggled ? "on" : "off"), () => toggle.IsToggled = !toggle.IsToggled);
                    return;
                case Slider slider:
                    Line(text, slider, "(Slider) " + slider.Value, () => { });
                    return;
                case Stepper stepper:
                    Line(text, stepper, "(Stepper) " + stepper.Value, () => { });
                    return;
                case WebView web:
                    WebText(web, text);
                    return;
                case Xamarin.Forms.Maps.Map map:
                    foreach (var pin in map.Pins) text.AppendLine($"(Pin) {pin.Label}, {pin.Address}");
                    return;
                case ListView list:
                    ListText(list, text);
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                Walk(child, text);
            }
        }

        private static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible) yield break;
            if (element is Label label && !string.IsNullOrWhiteSpace(label.FormattedText?.ToString() ?? label.Text)) yield return label.FormattedText?.ToString() ?? label.Text;
            if (element is Button button) yield return button.Text;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var t in Texts(child)) yield return t;
        }

        private void WebText(WebView web, StringBuilder text)
        {
            if (web.Source is UrlWebViewSource url)
            {
                text.AppendLine("(Web) " + url.Url);
                return;
            }
            var html = (web.Source as HtmlWebViewSource)?.Html ?? "";
            html = Regex.Replace(html, "<[^>]*display:\\s*none[^>]*>.*?</(h1|p|figure|div)>", "", RegexOptions.Singleline);
            var body = Regex.Replace(Regex.Replace(html, "<head>.*?</head>|<[^>]+>", " ", RegexOptions.Singleline), "\\s+", " ").Trim();
            text.AppendLine("(Web) " + System.Net.WebUtility.HtmlDecode(body));
            foreach (Match image in Regex.Matches(html, "<img [^>]*src=\"([^\"]+)\""))
            {
                text.AppendLine("(Image) " + System.Net.WebUtility.HtmlDecode(image.Groups[1].Value));
            }
            foreach (Match link in Regex.Matches(html, "<a [^>]*href=\"([^\"]+)\"[^>]*>(.*?)</a>", RegexOptions.Singleline))
            {
                var href = System.Net.WebUtility.HtmlDecode(link.Groups[1].Value);
                Line(text, web, $"(Link) {Regex.Replace(link.Groups[2].Value, "<[^>]+>", "")} -> {href}", () =>
                {
                    var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source, href);
                    ((IWebViewController)web).SendNavigating(args);
                    if (!args.Cancel) web.Source = new UrlWebViewSource { Url = href };
                });
            }
        }

        private void ListText(ListView list, StringBuilder text)
        {
            Line(text, list, "(List)", () => { });
            Walk(((IListViewController)list).HeaderElement, text);
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            var shown = 0;
            if (list.IsGroupingEnabled)
            {
                for (var g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    text.AppendLine("-- " + string.Join(" · ", CellTexts(group.HeaderContent)));
                    for (var i = 0; i < group.Count; i++)
                    {
                        var (gi, ii, cell) = (g, i, group[i]);
                        Line(text, cell, "  " + string.Join(" · ", CellTexts(cell)), () => list.NotifyRowTapped(gi, ii, cell));
                        shown++;
                    }
                }
            }
            else
            {
                for (var i = 0; i < items.Count; i++)
                {
                    var (index, cell) = (i, items[i]);
                    Line(text, cell, "  " + string.Join(" · ", CellTexts(cell)), () => list.NotifyRowTapped(index, cell));
                }
            }
            Walk(((IListViewController)list).FooterElement, text);
            // A real list raises appearing as rows scroll into view and again when they come back;
            // here only the first 8 rows are raised on each draw (all rows on scroll), and each
            // cell only once for the life of this Phone.
            Appear(list, 8);
        }

        /// <summary>
        /// Raises appearing for the list's first rows that have not appeared yet.
        /// </summary>
        private void Appear(ListView list, int rows)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            IEnumerable<Cell> cells = list.IsGroupingEnabled
                ? Enumerable.Range(0, items.Count).SelectMany(g => { var group = items.GetGroup(g); return Enumerable.Range(0, group.Count).Select(i => group[i]); })
                : Enumerable.Range(0, items.Count).Select(i => items[i]);
            foreach (var cell in cells.Take(rows).ToList())
            {
                if (_appeared.Add(cell))
                {
                    list.SendCellAppearing(cell);
                }
            }
        }

        /// <summary>
        /// A row with a Forms view shows that view's texts; one without is drawn by the app's
        /// registered renderer, and shows the visible texts of the native row it builds.
        /// </summary>
        private static IEnumerable<string> CellTexts(Cell cell)
        {
            switch (cell)
            {
                case null:
                    return Enumerable.Empty<string>();
                case TextCell textCell:
                    return new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrWhiteSpace(t));
                case ViewCell viewCell when viewCell.View != null:
                    return Texts(viewCell.View);
            }
            var renderer = Registrar.Registered.GetHandlerForObject<CellRenderer>(cell);
            // A real list gives the renderer a recycled row, if it has one, and the list itself as
            // the parent; here every draw builds a new row under a throwaway layout.
            var native = renderer?.GetCell(cell, null, new Android.Widget.FrameLayout(), Forms.Context);
            return NativeTexts(native);
        }

        private static IEnumerable<string> NativeTexts(Android.Views.View view)
        {
            if (view == null || view.Visibility != Android.Views.ViewStates.Visible) yield break;
            if (view is Android.Widget.TextView text && !string.IsNullOrWhiteSpace(text.Text)) yield return text.Text;
            if (view is Android.Views.ViewGroup group)
                foreach (var child in group.Children)
                    foreach (var t in NativeTexts(child)) yield return t;
        }
    }

    class Observer<T> : IObserver<T>
    {
        private readonly Action<T> _next;

        public Observer(Action<T> next) => _next = next;

        public void OnNext(T value) => _next(value);
        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }
}
