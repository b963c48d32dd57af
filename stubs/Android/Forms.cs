// Stand-in for Xamarin.Forms.Platform.Android (Forms.Init, FormsAppCompatActivity, the renderer bases,
// ExportRendererAttribute, Color/Context extensions). Forms.Init gives Forms its platform services:
// runtime platform "Android", the device's idiom and screen, the one UI loop (UiLoop) for
// BeginInvokeOnMainThread, timers and animations, and the system styles. LoadApplication runs the
// application through the activity's lifecycle as Android does. No renderer draws anything: pages
// get Appearing/Disappearing when they come on and go off the screen, as Android's renderers send them,
// and their views that the app exports a renderer for get it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using AListView = Android.Widget.ListView;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static string[] s_flags = Array.Empty<string>();
        static AndroidDeviceInfo s_deviceInfo;

        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void SetFlags(params string[] flags)
        {
            if (IsInitialized)
                throw new InvalidOperationException("SetFlags must be called before Init");
            s_flags = flags ?? Array.Empty<string>();
        }

        /// <summary>Sets up Forms for the activity: platform services, device info, idiom, flags,
        /// system styles and the renderers/dependencies the assemblies export.</summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            var metrics = activity.Resources.DisplayMetrics;
            Device.PlatformServices = new AndroidPlatformServices(activity);
            s_deviceInfo?.Dispose();
            Device.Info = s_deviceInfo = new AndroidDeviceInfo(activity);
            var smallestWidthDp = Math.Min(metrics.WidthPixels, metrics.HeightPixels) / metrics.Density;
            Device.SetIdiom(smallestWidthDp >= 600 ? TargetIdiom.Tablet : TargetIdiom.Phone);
            // Flow direction is always left to right in this stub, whatever the device's layout
            // direction; Xamarin.Forms takes it from the activity's configuration.
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Device.SetFlags(s_flags);
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportFontAttribute) });
            DependencyService.Register<ISystemResourcesProvider, AndroidResourcesProvider>();
            IsInitialized = true;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The one UI thread of the app: a queue drained in order on one thread, with its own
    /// SynchronizationContext, so awaits on it come back to it. The host and tests run the app on
    /// it (Invoke waits for the work; Post queues it).
    /// </summary>
    public sealed class UiLoop
    {
        static readonly Lazy<UiLoop> s_main = new Lazy<UiLoop>(() => new UiLoop("UI"));

        readonly Queue<Action> queue = new Queue<Action>();
        readonly HashSet<Timer> timers = new HashSet<Timer>();
        readonly Thread thread;
        bool busy;

        UiLoop(string name)
        {
            SynchronizationContext = new UiLoopSynchronizationContext(this);
            thread = new Thread(Run) { IsBackground = true, Name = name };
            thread.Start();
        }

        /// <summary>The main (UI) loop of the app.</summary>
        public static UiLoop Main => s_main.Value;

        public SynchronizationContext SynchronizationContext { get; }

        public bool IsLoopThread => Thread.CurrentThread == thread;

        /// <summary>Raised when the app's process is killed (Android.OS.Process.KillProcess): the queued work is dropped.</summary>
        public event EventHandler ProcessKilled;

        public void Post(Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            lock (queue)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queue);
            }
        }

        public void PostDelayed(Action action, TimeSpan delay)
        {
            if (delay <= TimeSpan.Zero)
            {
                Post(action);
                return;
            }
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (timers) timers.Remove(timer);
                timer.Dispose();
                Post(action);
            });
            lock (timers) timers.Add(timer);
            timer.Change(delay, Timeout.InfiniteTimeSpan);
        }

        /// <summary>Runs the action on the loop and waits for it; its exception is rethrown here.</summary>
        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        public T Invoke<T>(Func<T> func)
        {
            if (IsLoopThread)
                return func();
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>Runs the asynchronous work on the loop; the task completes when the work does.</summary>
        public Task InvokeAsync(Func<Task> func)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(async () =>
            {
                try { await func(); tcs.SetResult(true); }
                catch (Exception e) { tcs.SetException(e); }
            });
            return tcs.Task;
        }

        /// <summary>Waits until the queue is empty and nothing runs on the loop.</summary>
        public bool WaitForIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            lock (queue)
            {
                while (queue.Count > 0 || busy)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(queue, left);
                }
            }
            return true;
        }

        internal void Kill()
        {
            lock (queue)
                queue.Clear();
            Console.Error.WriteLine("[android] process killed");
            ProcessKilled?.Invoke(this, EventArgs.Empty);
        }

        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            while (true)
            {
                Action action;
                lock (queue)
                {
                    busy = false;
                    Monitor.PulseAll(queue);
                    while (queue.Count == 0)
                        Monitor.Wait(queue);
                    action = queue.Dequeue();
                    busy = true;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // An exception thrown by queued work is only logged, and the loop goes on with
                    // the next item; on Android an unhandled exception on the UI thread ends the
                    // app.
                    Console.Error.WriteLine("[android] unhandled exception on the UI thread: " + e);
                }
            }
        }

        sealed class UiLoopSynchronizationContext : SynchronizationContext
        {
            readonly UiLoop loop;
            public UiLoopSynchronizationContext(UiLoop loop) { this.loop = loop; }
            public override void Post(SendOrPostCallback d, object state) => loop.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => loop.Invoke(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>Forms' platform services on the stand-in device.</summary>
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient s_http = new HttpClient();
        readonly Context context;

        public AndroidPlatformServices(Context context) { this.context = context; }

        public bool IsInvokeRequired => !UiLoop.Main.IsLoopThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// This stub always gives Light, even when the device is in night mode; Xamarin.Forms
        /// reports Dark when the system UI is in night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => UiLoop.Main.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using var md5 = MD5.Create();
            var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        /// <summary>Android's named sizes (sp).</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    if (typeof(Button).IsAssignableFrom(targetElementType) || typeof(Label).IsAssignableFrom(targetElementType))
                        return 14;
                    if (typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType))
                        return 18;
                    return 14;
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 18;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        /// <summary>
        /// Every name gives Color.Default in this stub; Xamarin.Forms looks the name up among
        /// Android's named platform colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await s_http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), context.PackageName));

        public void OpenUriAction(Uri uri) => context.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Schedule() => UiLoop.Main.PostDelayed(() => { if (callback()) Schedule(); }, interval);
            Schedule();
        }

        public void QuitApplication()
        {
            foreach (var activity in global::Android.App.Instrumentation.Activities)
                activity.Finish();
        }

        /// <summary>The size a native view would take: its text laid out at its font size.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            (string text, double fontSize, double padding) = view switch
            {
                Label l => (l.Text ?? l.FormattedText?.ToString(), l.FontSize, 0d),
                Button b => (b.Text, b.FontSize, 16d),
                Entry e => (string.IsNullOrEmpty(e.Text) ? e.Placeholder : e.Text, e.FontSize, 16d),
                Editor ed => (string.IsNullOrEmpty(ed.Text) ? ed.Placeholder : ed.Text, ed.FontSize, 16d),
                SearchBar s => (string.IsNullOrEmpty(s.Text) ? s.Placeholder : s.Text, s.FontSize, 16d),
                _ => (null, 0d, 0d),
            };
            // This stub estimates the size from the text instead of measuring a native view as
            // Xamarin.Forms does. With no text, a padded control (Button, Entry, Editor,
            // SearchBar) is 48 high and a Label is 0.
            if (text == null)
                return new SizeRequest(new Size(0, padding > 0 ? 48 : 0));
            // Each character counts as 0.55 of the font size wide, plus padding, and text wider
            // than a finite constraint wraps. A 20-character Label at size 14 is 154 wide; under a
            // 100 constraint it takes ceil(1.54) = 2 lines of 16.8, so it is 100 by 33.6.
            var lineHeight = fontSize * 1.2;
            var width = text.Length * fontSize * 0.55 + padding;
            var lines = 1.0;
            if (!double.IsInfinity(widthConstraint) && widthConstraint > 0 && width > widthConstraint)
            {
                lines = Math.Ceiling(width / widthConstraint);
                width = widthConstraint;
            }
            return new SizeRequest(new Size(width, lines * lineHeight + padding), new Size(Math.Min(width, fontSize * 2), lineHeight));
        }

        sealed class AppStorage : IIsolatedStorageFile
        {
            readonly string root;
            public AppStorage(string root) { this.root = root; }
            string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }
    }

    /// <summary>Drives Forms' animations: a 60 Hz tick on the UI loop while any animation runs.</summary>
    internal sealed class AndroidTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            timer ??= new Timer(_ => UiLoop.Main.Post(() => SendSignals()), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>The screen Forms lays out on: the device's display metrics.</summary>
    internal sealed class AndroidDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        readonly Context context;

        public AndroidDeviceInfo(Context context)
        {
            this.context = context;
            UpdateOrientation();
            if (context is FormsAppCompatActivity activity)
                activity.ConfigurationChanged += (s, e) =>
                {
                    UpdateOrientation();
                    OnPropertyChanged(nameof(PixelScreenSize));
                    OnPropertyChanged(nameof(ScaledScreenSize));
                };
        }

        void UpdateOrientation()
            => CurrentOrientation = context.Resources.Configuration.Orientation == global::Android.Content.Res.Orientation.Landscape
                ? DeviceOrientation.Landscape
                : DeviceOrientation.Portrait;

        public override Size PixelScreenSize
        {
            get
            {
                var m = context.Resources.DisplayMetrics;
                return new Size(m.WidthPixels, m.HeightPixels);
            }
        }

        public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => context.Resources.DisplayMetrics.Density;
    }

    /// <summary>The system styles (Device.Styles) at Android's text sizes.</summary>
    internal sealed class AndroidResourcesProvider : ISystemResourcesProvider
    {
        ResourceDictionary dictionary;

        public IResourceDictionary GetSystemResources()
        {
            if (dictionary != null)
                return dictionary;
            dictionary = new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
                [Device.Styles.BodyStyleKey] = LabelStyle(16),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(18),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14),
            };
            return dictionary;
        }

        static Style LabelStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }

    /// <summary>
    /// What Android's renderers do for page events: the pages on screen (the top modal or main
    /// page, and down through the current page of each container) get Appearing when they come on
    /// screen and Disappearing when they leave it, while the activity's window is attached.
    /// </summary>
    internal sealed class PagePresenter
    {
        readonly Application application;
        readonly List<Page> shown = new List<Page>();
        readonly HashSet<Page> hooked = new HashSet<Page>();
        bool attached;

        public PagePresenter(Application application)
        {
            this.application = application;
            application.PropertyChanged += OnApplicationPropertyChanged;
            application.ModalPushed += OnChanged;
            application.ModalPopped += OnChanged;
        }

        public void Attach() { attached = true; Update(); }

        public void Detach() { attached = false; Update(); }

        public void Dispose()
        {
            Detach();
            application.PropertyChanged -= OnApplicationPropertyChanged;
            application.ModalPushed -= OnChanged;
            application.ModalPopped -= OnChanged;
            foreach (var page in hooked)
                Unhook(page);
            hooked.Clear();
        }

        /// <summary>The back button: the page on top handles it; false when nothing did (the activity then finishes).</summary>
        public bool SendBackButtonPressed() => TopPage()?.SendBackButtonPressed() ?? false;

        void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                Update();
        }

        void OnChanged(object sender, EventArgs e) => Update();

        Page TopPage()
        {
            var main = application.MainPage;
            var modals = main?.Navigation.ModalStack;
            return modals != null && modals.Count > 0 ? modals[modals.Count - 1] : main;
        }

        List<Page> OnScreen()
        {
            var chain = new List<Page>();
            var page = attached ? TopPage() : null;
            while (page != null && !chain.Contains(page))
            {
                chain.Add(page);
                page = page switch
                {
                    IPageContainer<Page> container => container.CurrentPage,
                    FlyoutPage flyout => flyout.Detail,
                    _ => null,
                };
            }
            return chain;
        }

        void Update()
        {
            var now = OnScreen();
            foreach (var page in now)
                if (hooked.Add(page))
                    Hook(page);
            var leaving = shown.Where(p => !now.Contains(p)).Reverse().ToList();
            var coming = now.Where(p => !shown.Contains(p)).ToList();
            shown.Clear();
            shown.AddRange(now);
            foreach (var page in leaving)
                page.SendDisappearing();
            foreach (var page in coming)
            {
                AddRenderers(page);
                page.SendAppearing();
            }
        }

        /// <summary>
        /// As Android's page renderer does for a page's views: each view the app exports a renderer
        /// for (a social sign-in button) gets it once, on the activity's context.
        /// </summary>
        static void AddRenderers(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                var type = child is VisualElement view && Platform.GetRenderer(view) == null ? Registrar.Registered.GetHandlerType(child.GetType()) : null;
                if (type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type))
                    type.GetMethod("SetElement").Invoke(type.GetConstructor(new[] { typeof(Context) }) != null ? Activator.CreateInstance(type, Forms.Context) : Activator.CreateInstance(type), new object[] { child });
                else if (!(child is Page))
                    AddRenderers(child);
            }
        }

        void Hook(Page page)
        {
            // Android's scroll view renderer: a scroll asked of a ScrollView on the page moves it and then ends.
            HookScrollViews(page);
            page.DescendantAdded += OnDescendantAdded;
            switch (page)
            {
                case NavigationPage navigation:
                    navigation.Pushed += OnNavigation;
                    navigation.Popped += OnNavigation;
                    navigation.PoppedToRoot += OnNavigation;
                    break;
                case MultiPage<Page> multi:
                    multi.CurrentPageChanged += OnChanged;
                    break;
                case FlyoutPage flyout:
                    flyout.PropertyChanged += OnFlyoutPropertyChanged;
                    break;
            }
        }

        void Unhook(Page page)
        {
            page.DescendantAdded -= OnDescendantAdded;
            switch (page)
            {
                case NavigationPage navigation:
                    navigation.Pushed -= OnNavigation;
                    navigation.Popped -= OnNavigation;
                    navigation.PoppedToRoot -= OnNavigation;
                    break;
                case MultiPage<Page> multi:
                    multi.CurrentPageChanged -= OnChanged;
                    break;
                case FlyoutPage flyout:
                    flyout.PropertyChanged -= OnFlyoutPropertyChanged;
                    break;
            }
        }

        void OnNavigation(object sender, NavigationEventArgs e) => Update();

        void OnDescendantAdded(object sender, ElementEventArgs e) => HookScrollViews(e.Element);

        static void HookScrollViews(Element element)
        {
            if (element is ScrollView scrollView)
            {
                scrollView.ScrollToRequested -= OnScrollToRequested;
                scrollView.ScrollToRequested += OnScrollToRequested;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                HookScrollViews(child);
        }

        static void OnScrollToRequested(object sender, ScrollToRequestedEventArgs e)
        {
            var scrollView = (ScrollView)sender;
            var to = e.Mode == ScrollToMode.Element
                ? scrollView.GetScrollPositionForElement((VisualElement)e.Element, e.Position)
                : new Point(e.ScrollX, e.ScrollY);
            // The position is set at once and ScrollFinished follows, even when the request asks
            // for an animated scroll; Xamarin.Forms' Android scroll renderer animates in that
            // case.
            Device.BeginInvokeOnMainThread(() =>
            {
                scrollView.SetScrolledPosition(to.X, to.Y);
                scrollView.SendScrollFinished();
            });
        }

        void OnFlyoutPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FlyoutPage.Detail))
                Update();
        }
    }

    /// <summary>The activity that hosts a Forms application.</summary>
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        enum LifecycleState { Uninitialized, OnCreate, OnStart, OnResume, OnPause, OnStop, OnDestroy }

        Application application;
        PagePresenter presenter;
        LifecycleState previousState = LifecycleState.Uninitialized;
        LifecycleState currentState = LifecycleState.Uninitialized;
        bool activityCreated;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        public event EventHandler ConfigurationChanged;

        protected FormsAppCompatActivity() { }

        protected void LoadApplication(Application application)
        {
            if (!activityCreated)
                throw new InvalidOperationException("Activity OnCreate was not called prior to loading the application. Did you forget a base.OnCreate call?");
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Xamarin.Forms.Forms.Init(Activity, Bundle) before this");
            presenter?.Dispose();
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            CheckForAppLink(Intent);
            presenter = new PagePresenter(application);
            if (currentState == LifecycleState.OnResume)
                presenter.Attach();
        }

        public override void OnBackPressed()
        {
            if (presenter != null && presenter.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            activityCreated = true;
            base.OnCreate(savedInstanceState);
            ChangeState(LifecycleState.OnCreate);
        }

        protected override void OnStart()
        {
            base.OnStart();
            ChangeState(LifecycleState.OnStart);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ChangeState(LifecycleState.OnResume);
            presenter?.Attach();
        }

        protected override void OnPause()
        {
            base.OnPause();
            ChangeState(LifecycleState.OnPause);
        }

        protected override void OnStop()
        {
            base.OnStop();
            ChangeState(LifecycleState.OnStop);
        }

        protected override void OnDestroy()
        {
            presenter?.Dispose();
            presenter = null;
            ChangeState(LifecycleState.OnDestroy);
            base.OnDestroy();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            CheckForAppLink(intent);
        }

        public override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        void ChangeState(LifecycleState state)
        {
            previousState = currentState;
            currentState = state;
            if (application == null)
                return;
            // Application.OnResume is never sent here, because there is no restart state;
            // Xamarin.Forms sends it when a stopped activity starts again.
            if (previousState == LifecycleState.OnCreate && currentState == LifecycleState.OnStart)
                application.SendStart();
            else if (previousState == LifecycleState.OnPause && currentState == LifecycleState.OnStop)
                application.SendSleep();
        }

        void CheckForAppLink(Intent intent)
        {
            var link = intent?.DataString;
            if (intent?.Action != Intent.ActionView || string.IsNullOrWhiteSpace(link))
                return;
            application?.SendOnAppLinkRequestReceived(new Uri(link));
        }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
            => new AColor(unchecked((byte)(byte.MaxValue * self.R)), unchecked((byte)(byte.MaxValue * self.G)), unchecked((byte)(byte.MaxValue * self.B)), unchecked((byte)(byte.MaxValue * self.A)));
    }

    public static class ContextExtensions
    {
        public static AndroidX.Fragment.App.FragmentManager GetFragmentManager(this Context context)
            => (context as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager
               ?? throw new InvalidOperationException("Unable to find a FragmentManager for " + context);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; }
        public TElement OldElement { get; }
    }

    public class FormsViewGroup : AViewGroup
    {
        public FormsViewGroup(Context context) : base(context) { }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        AView View { get; }
    }

    /// <summary>The renderers of the elements: each renderer is recorded for its element.</summary>
    public static class Platform
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, IVisualElementRenderer> s_renderers = new System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer GetRenderer(VisualElement element)
            => element != null && s_renderers.TryGetValue(element, out var renderer) ? renderer : null;

        public static void SetRenderer(VisualElement element, IVisualElementRenderer value)
        {
            s_renderers.Remove(element);
            if (value != null)
                s_renderers.Add(element, value);
        }
    }

    /// <summary>A renderer: it follows its element's properties; the native view draws nothing.</summary>
    public abstract class VisualElementRenderer<TElement> : FormsViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        VisualElement IVisualElementRenderer.Element => Element;
        AView IVisualElementRenderer.View => this;

        protected VisualElementRenderer(Context context) : base(context) { }

        /// <summary>The older renderers' constructor: the renderer takes Forms' context.</summary>
        [Obsolete("This constructor is obsolete as of version 2.5. Please use VisualElementRenderer(Context) instead.")]
        protected VisualElementRenderer() : this(Xamarin.Forms.Forms.Context) { }

        public TElement Element { get; private set; }

        public void SetElement(TElement element)
        {
            var old = Element;
            if (old != null)
                old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnElementPropertyChanged;
                Platform.SetRenderer(element, this);
            }
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        public virtual SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
            => Element == null ? new SizeRequest() : Device.PlatformServices.GetNativeSize(Element, widthConstraint, heightConstraint);

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
                Element.PropertyChanged -= OnElementPropertyChanged;
            base.Dispose(disposing);
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context) { }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
        protected ViewRenderer() { }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => null;

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            if (control != null)
                AddView(control);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
                SetNativeControl(CreateNativeControl());
        }
    }

    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        public ButtonRenderer(Context context) : base(context) { }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use ButtonRenderer(Context) instead.")]
        public ButtonRenderer() { }

        protected override global::Android.Widget.Button CreateNativeControl() => new global::Android.Widget.Button(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                Control.Text = e.NewElement.Text;
                Control.Click += (s, a) => ((IButtonController)Element)?.SendClicked();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Button.TextProperty.PropertyName && Control != null)
                Control.Text = Element.Text;
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, global::Android.Widget.EditText>
    {
        public DatePickerRenderer(Context context) : base(context) { }

        /// <summary>
        /// A tap on this field does nothing in this stub; Xamarin.Forms opens a date picker dialog
        /// and writes the chosen date back to the element.
        /// </summary>
        protected override global::Android.Widget.EditText CreateNativeControl() => new global::Android.Widget.EditText(Context) { Focusable = false, Clickable = true };

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
                Control.Text = e.NewElement.Date.ToString(e.NewElement.Format);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if ((e.PropertyName == DatePicker.DateProperty.PropertyName || e.PropertyName == DatePicker.FormatProperty.PropertyName) && Control != null)
                Control.Text = Element.Date.ToString(Element.Format);
        }
    }

    public class SwitchRenderer : ViewRenderer<Switch, global::Android.Widget.Switch>
    {
        public SwitchRenderer(Context context) : base(context) { }

        protected override global::Android.Widget.Switch CreateNativeControl() => new global::Android.Widget.Switch(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);
            // Values only flow from the element to the native switch here; Xamarin.Forms also
            // writes a toggle made on the native switch back to IsToggled.
            if (e.NewElement != null)
                Control.Checked = e.NewElement.IsToggled;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Switch.IsToggledProperty.PropertyName && Control != null)
                Control.Checked = Element.IsToggled;
        }
    }

    public class ListViewRenderer : ViewRenderer<ListView, AListView>
    {
        public ListViewRenderer(Context context) : base(context) { }

        /// <summary>
        /// No adapter is set, so the native list has no rows; Xamarin.Forms fills it from the
        /// ListView's items and templates.
        /// </summary>
        protected override AListView CreateNativeControl() => new AListView(Context);
    }

    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context) { }

        protected override global::Android.Webkit.WebView CreateNativeControl() => new global::Android.Webkit.WebView(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            // Only a URL source present when the element is set gets loaded. Later Source changes
            // and HTML sources are not loaded, unlike in Xamarin.Forms, which loads both.
            if (e.NewElement?.Source is UrlWebViewSource url)
                Control.LoadUrl(url.Url);
        }
    }

    public class TableViewRenderer : ViewRenderer<TableView, AListView>
    {
        public TableViewRenderer(Context context) : base(context) { }

        protected override AListView CreateNativeControl() => new AListView(Context);

        protected virtual TableViewModelRenderer GetModelRenderer(AListView listView, TableView view) => new TableViewModelRenderer(Context, listView, view);

        protected override void OnElementChanged(ElementChangedEventArgs<TableView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
                Control.Adapter = GetModelRenderer(Control, e.NewElement);
        }
    }

    public abstract class CellAdapter : global::Android.Widget.BaseAdapter
    {
        protected CellAdapter(Context context) { }
    }

    /// <summary>The rows of a table view: each section's title row followed by its cells.</summary>
    public class TableViewModelRenderer : CellAdapter
    {
        protected readonly Context Context;
        readonly TableView view;

        public TableViewModelRenderer(Context context, AListView listView, TableView view) : base(context)
        {
            Context = context;
            this.view = view;
        }

        public override int Count => view.Root.Sum(section => section.Count + 1);

        public override Java.Lang.Object GetItem(int position) => null;

        /// <summary>The cell at a row; a section's title row is a TextCell with the title.</summary>
        public Cell GetCellForPosition(int position)
        {
            foreach (var section in view.Root)
            {
                if (position == 0)
                    return new TextCell { Text = section.Title };
                position--;
                if (position < section.Count)
                    return section[position];
                position -= section.Count;
            }
            throw new ArgumentOutOfRangeException(nameof(position));
        }

        public override AView GetView(int position, AView convertView, AViewGroup parent)
        {
            var cell = GetCellForPosition(position);
            var layout = new global::Android.Widget.LinearLayout(Context);
            var text = cell switch
            {
                TextCell t => t.Text,
                EntryCell e => e.Label,
                SwitchCell s => s.Text,
                _ => null,
            };
            // Every row is a new layout that holds only a text view with the cell's text, and
            // convertView is ignored; Xamarin.Forms builds each cell type's own view, such as an
            // entry or a switch.
            layout.AddView(new global::Android.Widget.TextView(Context) { Text = text });
            return layout;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public abstract class ViewRenderer<TView, TControl> : Xamarin.Forms.Platform.Android.ViewRenderer<TView, TControl> where TView : View where TControl : AView
    {
        [Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
        protected ViewRenderer() { }
    }
}
