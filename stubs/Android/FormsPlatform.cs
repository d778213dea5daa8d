// Stand-in for Xamarin.Forms.Platform.Android and Xamarin.FormsMaps: Forms.Init installs the Forms
// platform services (a main-thread queue, timers, RuntimePlatform "Android", the phone idiom,
// OpenUri printing "[open] URI", alerts printing "[alert] TITLE: MESSAGE", the app's properties
// kept in its private folder) and registers the app's renderers; LoadApplication makes the app
// current, starts it and sends Appearing and Disappearing as the shown pages change, and the
// activity sends the app to sleep when stopped and resumes it when restarted, as Android's Forms
// platform does. Renderer base classes and the conversions 003 calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Android.App.Activity activity, Bundle bundle) => IsInitialized = true;
    }
}

namespace Xamarin.Forms
{
    using Xamarin.Forms.Platform.Android;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportCellAttribute : HandlerAttribute
    {
        public ExportCellAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new List<string>());
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesFile());
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute) });
            IsInitialized = true;
        }

        class SystemResources : ISystemResourcesProvider
        {
            public Internals.IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>
        /// Keeps the app's Application.Properties in a file in its private folder.
        /// </summary>
        class PropertiesFile : IDeserializer
        {
            private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

            private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "properties.xml");

            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                if (!File.Exists(FilePath))
                {
                    return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());
                }
                using (var stream = File.OpenRead(FilePath))
                {
                    return Task.FromResult((IDictionary<string, object>)Serializer.ReadObject(stream));
                }
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                using (var stream = File.Create(FilePath))
                {
                    Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
                }
                return Task.CompletedTask;
            }
        }

        class AndroidDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !MainThread.IsCurrent;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => MainThread.Post(action);

            public Ticker CreateTicker() => new MainThreadTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input) =>
                string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Large: return 22;
                    default: return 18;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                using (var client = new System.Net.Http.HttpClient())
                {
                    return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
                }
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

            public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => MainThread.Post(() =>
                {
                    if (!callback())
                    {
                        timer.Dispose();
                    }
                }), null, interval, interval);
            }

            public void QuitApplication() => MainThread.Quit();

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest(new Size(Math.Min(widthConstraint, 360), 40));
        }

        /// <summary>
        /// The app's own storage, a folder in its private files.
        /// </summary>
        class AppStorage : IIsolatedStorageFile
        {
            private static string Full(string path) =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify), ".isolated", path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }

        class MainThreadTicker : Ticker
        {
            private Timer _timer;

            protected override void EnableTimer() =>
                _timer = new Timer(_ => MainThread.Post(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer() => _timer?.Dispose();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using global::Android.Graphics;
    using global::Android.Views;
    using AView = global::Android.Views.View;
    using View = Xamarin.Forms.View;

    /// <summary>
    /// The app's main thread, as Android's looper runs it: actions posted to it run one at a time
    /// on the thread that calls Run, with a synchronization context that posts back to it. After
    /// each action the shown pages are brought up to date.
    /// </summary>
    public static class MainThread
    {
        private static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private static Thread _thread;
        private static int _pending;

        public static bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>
        /// When the last action ran; with Pending at 0 this tells how long the thread has been idle.
        /// </summary>
        public static DateTime LastActivity { get; private set; } = DateTime.UtcNow;

        public static int Pending => _pending;

        /// <summary>
        /// The async void methods started on the main thread that have not finished yet.
        /// </summary>
        public static int Operations => _operations;
        private static int _operations;

        /// <summary>
        /// Errors an action threw, as Android would report them.
        /// </summary>
        public static event Action<Exception> UnhandledException;

        public static void Post(Action action)
        {
            Interlocked.Increment(ref _pending);
            _queue.Add(action);
        }

        public static void Quit() => _queue.CompleteAdding();

        public static void Run()
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                    FormsApplicationActivity.UpdateShownPages();
                }
                catch (Exception e)
                {
                    UnhandledException?.Invoke(e);
                }
                LastActivity = DateTime.UtcNow;
                Interlocked.Decrement(ref _pending);
            }
        }

        class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainThread.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsCurrent)
                {
                    d(state);
                }
                else
                {
                    using (var done = new ManualResetEventSlim())
                    {
                        MainThread.Post(() => { try { d(state); } finally { done.Set(); } });
                        done.Wait();
                    }
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            public override void OperationStarted() => Interlocked.Increment(ref _operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref _operations);
        }
    }

    public class FormsApplicationActivity : global::Android.App.Activity
    {
        private static readonly List<Page> _shown = new List<Page>();

        public static Application Current { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// The app goes to sleep, which saves its properties.
        /// </summary>
        protected override void OnStop() => Current?.SendSleep();

        protected override void OnRestart() => Current?.SendResume();

        /// <summary>
        /// Makes the app current, subscribes to its alerts, starts it and shows its main page.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Current = application;
            Application.Current = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"[alert] {alert.Title}: {alert.Message}");
                alert.SetResult(false);
            });
            application.SendStart();
            UpdateShownPages();
        }

        /// <summary>
        /// The pages on screen, outermost first: the root, the menu while it is open, and the top
        /// page of each navigation stack.
        /// </summary>
        public static List<Page> ShownPages()
        {
            var pages = new List<Page>();
            void Add(Page page)
            {
                if (page == null) return;
                pages.Add(page);
                if (page is MasterDetailPage root)
                {
                    if (root.IsPresented) Add(root.Master);
                    Add(root.Detail);
                }
                else if (page is NavigationPage navigation)
                {
                    Add(navigation.Navigation.ModalStack.LastOrDefault() ?? navigation.CurrentPage);
                }
            }
            Add(Current?.MainPage);
            return pages;
        }

        /// <summary>
        /// Sends Disappearing to the pages no longer shown, then Appearing to the newly shown ones.
        /// </summary>
        public static void UpdateShownPages()
        {
            if (Current == null) return;
            var now = ShownPages();
            foreach (var page in _shown.Except(now).Reverse().ToList())
            {
                page.SendDisappearing();
            }
            var appearing = now.Except(_shown).ToList();
            _shown.Clear();
            _shown.AddRange(now);
            foreach (var page in appearing)
            {
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Xamarin.Forms.Color color) =>
            new global::Android.Graphics.Color(color.IsDefault ? 0 : (int)((uint)(color.A * 255) << 24 | (uint)(color.R * 255) << 16 | (uint)(color.G * 255) << 8 | (uint)(color.B * 255)));
    }

    public static class FontExtensions
    {
        public static Typeface ToExtendedTypeface(this Font font, Context context) => Typeface.Default;
    }

    public static class ResourceManager
    {
        /// <summary>
        /// The named drawable from the app's Resources/drawable folder, or null when it has none.
        /// </summary>
        public static Task<Bitmap> GetBitmapAsync(global::Android.Content.Res.Resources resources, string name)
        {
            var file = Path.Combine(global::Android.App.Application.AppDirectory, "Resources", "drawable", Path.GetFileNameWithoutExtension(name) + ".png");
            return Task.FromResult(File.Exists(file) ? new Bitmap { Name = name } : null);
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    /// <summary>
    /// Couples a Forms view to its native control. The phone shows views from their Forms
    /// elements, so nothing here creates a native control; the members are those 003 overrides
    /// and reads.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup where TView : View where TNativeView : AView
    {
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }
        protected Context Context => Forms.Context;

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public class ViewRenderer : ViewRenderer<View, AView>
    {
    }

    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
    }

    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
    }

    public class EntryRenderer : ViewRenderer<Entry, global::Android.Widget.EditText>
    {
    }

    public class PickerRenderer : ViewRenderer<Picker, global::Android.Widget.EditText>
    {
    }

    public class CellRenderer : IRegisterable
    {
        /// <summary>
        /// The native row for the cell; convertView is a row built earlier that may be reused.
        /// </summary>
        public AView GetCell(Cell item, AView convertView, ViewGroup parent, Context context) => GetCellCore(item, convertView, parent, context);

        protected virtual AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context) => null;
    }

    /// <summary>
    /// A row of a cell that has a Forms view is drawn from that view; the base gives no native row.
    /// </summary>
    public class ViewCellRenderer : CellRenderer
    {
    }
}
