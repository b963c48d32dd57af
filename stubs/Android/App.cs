// Stand-in for Mono.Android's Android.App, Android.Content (+PM, Res), Android.OS, Android.Provider,
// Android.Drm, Android.Media, Android.Net and Android.Telephony: the members the project calls.
// One device: its values come from Android.OS.SystemProperties (settable by the host and tests),
// activities run their lifecycle when Android.App.Instrumentation drives them, on the one UI loop.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    public interface IActivityLifecycleCallbacks : IJavaObject
    {
        void OnActivityCreated(Activity activity, Bundle savedInstanceState);
        void OnActivityStarted(Activity activity);
        void OnActivityResumed(Activity activity);
        void OnActivityPaused(Activity activity);
        void OnActivityStopped(Activity activity);
        /// <summary>
        /// This is never dispatched here, since no instance state is ever saved, unlike Android,
        /// which calls it when an activity saves its state.
        /// </summary>
        void OnActivitySaveInstanceState(Activity activity, Bundle outState);
        void OnActivityDestroyed(Activity activity);
    }

    public partial class Application : ContextWrapper
    {
        static Application s_current;
        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application() { s_current = this; }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { s_current = this; }

        /// <summary>The application context of the process (the application created last: a new one is a new process).</summary>
        public static Context Context => s_current;

        internal static Application Current => s_current;

        public virtual void OnCreate() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (callbacks) callbacks.Add(callback); }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] copy;
            lock (callbacks) copy = callbacks.ToArray();
            foreach (var c in copy)
                call(c);
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    /// <summary>An activity: a screen of the app, with its window, fragments and lifecycle.</summary>
    public partial class Activity : ContextThemeWrapper
    {
        internal enum State { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

        Window window;
        FragmentManager fragmentManager;
        ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;

        public Activity() { }

        internal State LifecycleState { get; private set; }

        public Application Application => Application.Current;
        public virtual Intent Intent { get; set; } = new Intent(Intent.ActionMain);
        public virtual Window Window => window ??= new Window(this);
        public virtual FragmentManager FragmentManager => fragmentManager ??= new FragmentManager { Owner = this };
        public virtual bool IsFinishing { get; private set; }
        public virtual bool IsInPictureInPictureMode { get; internal set; }
        public override Resources.Theme Theme => base.Theme;
        /// <summary>
        /// This is always null, even when a view has focus, unlike Android, which returns the
        /// window's focused view.
        /// </summary>
        public virtual View CurrentFocus => null;

        /// <summary>A fixed landscape or portrait request turns the screen; the activity (it handles
        /// its own configuration changes) is then told of the new configuration.</summary>
        public virtual ScreenOrientation RequestedOrientation
        {
            get => requestedOrientation;
            set
            {
                requestedOrientation = value;
                var target = value switch
                {
                    ScreenOrientation.Landscape or ScreenOrientation.SensorLandscape => Orientation.Landscape,
                    ScreenOrientation.Portrait or ScreenOrientation.SensorPortrait => Orientation.Portrait,
                    _ => Orientation.Undefined,
                };
                // The activity is told of the change at once and is never recreated, whatever
                // configuration changes it declares, unlike Android, where an activity that does
                // not handle the change is destroyed and created again.
                if (target != Orientation.Undefined && Resources.Configuration.Orientation != target)
                {
                    Context.Device.Rotate(target);
                    OnConfigurationChanged(Resources.Configuration);
                    Application?.OnConfigurationChanged(Resources.Configuration);
                }
            }
        }

        /// <summary>Runs the action on the UI thread: at once when called there, else posted to it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (UiLoop.Main.IsLoopThread)
                action();
            else
                UiLoop.Main.Post(action);
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Instrumentation.Finish(this);
        }

        /// <summary>
        /// This finishes every live activity, newest first, unlike Android, which finishes only
        /// this activity and those below it in its task that share its affinity.
        /// </summary>
        public virtual void FinishAffinity() => Instrumentation.FinishAll();

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        protected virtual void OnCreate(Bundle savedInstanceState) => Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnStart() => Application?.Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnResume() => Application?.Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPause() => Application?.Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Application?.Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnDestroy() => Application?.Dispatch(c => c.OnActivityDestroyed(this));
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnPictureInPictureModeChanged(bool isInPictureInPictureMode, Configuration newConfig) { }

        internal void PerformCreate(Bundle bundle) { OnCreate(bundle); LifecycleState = State.Created; }
        internal void PerformStart() { OnStart(); LifecycleState = State.Started; }
        internal void PerformResume() { OnResume(); LifecycleState = State.Resumed; Window.Attach(); }
        internal void PerformPause() { OnPause(); LifecycleState = State.Paused; }
        internal void PerformStop() { OnStop(); LifecycleState = State.Stopped; }
        internal void PerformDestroy() { Window.Detach(); OnDestroy(); LifecycleState = State.Destroyed; }
        internal void PerformNewIntent(Intent intent) { Intent = intent; OnNewIntent(intent); }
    }

    /// <summary>
    /// Drives activities and the application through their lifecycle as Android does (the calls of
    /// android.app.Instrumentation). Every call runs on the UI loop and waits for it. The host and
    /// tests start the app with it: CallApplicationOnCreate, then LaunchActivity.
    /// </summary>
    public class Instrumentation : Java.Lang.Object
    {
        static readonly List<Activity> s_activities = new List<Activity>();

        /// <summary>The activities created and not yet destroyed, oldest first.</summary>
        public static IReadOnlyList<Activity> Activities { get { lock (s_activities) return s_activities.ToArray(); } }

        public void CallApplicationOnCreate(Application app) => UiLoop.Main.Invoke(app.OnCreate);

        /// <summary>Creates, starts and resumes the activity: what Android does when it launches one.</summary>
        public Activity LaunchActivity(Activity activity, Bundle savedInstanceState = null, Intent intent = null)
        {
            if (intent != null)
                activity.Intent = intent;
            CallActivityOnCreate(activity, savedInstanceState);
            CallActivityOnStart(activity);
            CallActivityOnResume(activity);
            return activity;
        }

        public void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            lock (s_activities)
                if (!s_activities.Contains(activity))
                    s_activities.Add(activity);
            UiLoop.Main.Invoke(() => activity.PerformCreate(icicle));
        }

        public void CallActivityOnStart(Activity activity) => UiLoop.Main.Invoke(activity.PerformStart);
        public void CallActivityOnResume(Activity activity) => UiLoop.Main.Invoke(activity.PerformResume);
        public void CallActivityOnPause(Activity activity) => UiLoop.Main.Invoke(activity.PerformPause);
        public void CallActivityOnStop(Activity activity) => UiLoop.Main.Invoke(activity.PerformStop);
        public void CallActivityOnNewIntent(Activity activity, Intent intent) => UiLoop.Main.Invoke(() => activity.PerformNewIntent(intent));

        public void CallActivityOnDestroy(Activity activity)
        {
            UiLoop.Main.Invoke(activity.PerformDestroy);
            lock (s_activities)
                s_activities.Remove(activity);
        }

        internal static void Finish(Activity activity)
        {
            var instrumentation = new Instrumentation();
            UiLoop.Main.Post(() =>
            {
                if (activity.LifecycleState == Activity.State.Resumed)
                    instrumentation.CallActivityOnPause(activity);
                if (activity.LifecycleState == Activity.State.Paused || activity.LifecycleState == Activity.State.Started)
                    instrumentation.CallActivityOnStop(activity);
                if (activity.LifecycleState != Activity.State.Destroyed)
                    instrumentation.CallActivityOnDestroy(activity);
            });
        }

        internal static void FinishAll()
        {
            foreach (var activity in Activities.Reverse())
                activity.Finish();
        }

        internal static void Started(Intent intent)
        {
            Console.WriteLine("[android] start activity: " + intent);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool MainLauncher { get; set; }
        public string Name { get; set; }
        public bool ResizeableActivity { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed partial class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataScheme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
    }

    /// <summary>The device's memory as ActivityManager reports it.</summary>
    public partial class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// These figures are the .NET garbage collector's view of the host's memory, not a
        /// device's, and low memory here means less than a tenth of the total is free rather than
        /// Android's own threshold.
        /// </summary>
        public virtual void GetMemoryInfo(MemoryInfo outInfo)
        {
            var info = GC.GetGCMemoryInfo();
            outInfo.TotalMem = info.TotalAvailableMemoryBytes;
            outInfo.AvailMem = Math.Max(0, info.TotalAvailableMemoryBytes - info.MemoryLoadBytes);
            outInfo.LowMemory = outInfo.AvailMem < outInfo.TotalMem / 10;
        }

        public partial class MemoryInfo : Java.Lang.Object
        {
            public long AvailMem { get; set; }
            public long TotalMem { get; set; }
            public bool LowMemory { get; set; }
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
        ElapsedRealtimeWakeup = 2,
        ElapsedRealtime = 3,
    }

    /// <summary>Sends a pending intent when its time comes.</summary>
    public partial class AlarmManager : Java.Lang.Object
    {
        public virtual void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            // The wakeup kinds behave as the plain ones, and elapsed times are measured against
            // Environment.TickCount64 rather than Android's time since boot.
            var delay = type == AlarmType.Rtc || type == AlarmType.RtcWakeup
                ? triggerAtMillis - Java.Lang.JavaSystem.CurrentTimeMillis()
                : triggerAtMillis - Environment.TickCount64;
            UiLoop.Main.PostDelayed(operation.Send, TimeSpan.FromMilliseconds(Math.Max(0, delay)));
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
        Mutable = 33554432,
    }

    public partial class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;

        PendingIntent(Context context, Intent intent) { this.context = context; this.intent = intent; }

        /// <summary>
        /// The request code and flags are ignored: every call makes a new pending intent and
        /// leaving out Immutable or Mutable never throws, unlike Android, which matches existing
        /// pending intents by intent and request code, honours NoCreate and UpdateCurrent, and from
        /// Android 12 requires one of those two flags.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(context, intent);

        public void Send() => context.StartActivity(intent);
    }

    public partial class Notification : Java.Lang.Object
    {
        public string ChannelId { get; set; }
        public bool Ongoing { get; set; }
        public bool AutoCancel { get; set; }
        public int Priority { get; set; }
    }

    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    public partial class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public partial class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

        public virtual void CreateNotificationChannel(NotificationChannel channel) { lock (channels) channels[channel.Id] = channel; }
    }

    public sealed partial class PictureInPictureParams : Java.Lang.Object
    {
        internal Util.Rational AspectRatio { get; set; }

        public partial class Builder : Java.Lang.Object
        {
            readonly PictureInPictureParams built = new PictureInPictureParams();
            public virtual Builder SetAspectRatio(Util.Rational aspectRatio) { built.AspectRatio = aspectRatio; return this; }
            public virtual PictureInPictureParams Build() => built;
        }
    }

    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    /// <summary>A service of the app: created by StartForegroundService, destroyed by StopService.</summary>
    public partial class Service : ContextWrapper
    {
        public Service() { }

        public int ForegroundNotificationId { get; private set; }
        public Notification ForegroundNotification { get; private set; }

        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public virtual IBinder OnBind(Intent intent) => null;
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        /// <summary>
        /// The notification is only recorded and never shown, unlike Android, which posts it and
        /// makes the service a foreground service.
        /// </summary>
        public void StartForeground(int id, Notification notification) { ForegroundNotificationId = id; ForegroundNotification = notification; }
        public void StartForeground(int id, Notification notification, [GeneratedEnum] ForegroundService foregroundServiceType) => StartForeground(id, notification);
    }

    /// <summary>A framework dialog: a window of its own, shown over the activity.</summary>
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        Window window;

        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        public virtual Window Window => window ??= new Window(Context);
        public bool IsShowing { get; private set; }

        /// <summary>The dialogs shown and not yet dismissed, oldest first.</summary>
        public static IReadOnlyList<Dialog> Showing { get { lock (s_showing) return s_showing.ToArray(); } }
        static readonly List<Dialog> s_showing = new List<Dialog>();

        public event EventHandler DismissEvent;

        public virtual bool RequestWindowFeature(int featureId) => true;
        public virtual void SetCanceledOnTouchOutside(bool cancel) { }
        /// <summary>
        /// This is ignored here, as is SetCanceledOnTouchOutside, so nothing cancels the dialog but
        /// a call to Cancel or Dismiss.
        /// </summary>
        public virtual void SetCancelable(bool flag) { }
        public virtual void SetContentView(int layoutResId) => Window.SetContentView(LayoutInflater.From(Context).Inflate(layoutResId, null));
        public virtual void SetContentView(View view) => Window.SetContentView(view);
        public virtual T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            lock (s_showing) s_showing.Add(this);
            Window.Attach();
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (s_showing) s_showing.Remove(this);
            Window.Detach();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Cancel only dismisses here and sends no cancel event, unlike Android, which tells the
        /// dialog's cancel listener first.
        /// </summary>
        public virtual void Cancel() => Dismiss();
    }

    /// <summary>The framework's fragment (deprecated on Android, still used by the older SDK copy).</summary>
    public partial class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
        public string Tag { get; internal set; }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnDestroy() { }
        public View View { get; internal set; }
    }

    public partial class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
    {
        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public virtual void DismissAllowingStateLoss() => DismissInternal();
        public virtual void OnDismiss(IDialogInterface dialog) { }

        internal void Attach(Activity activity, string tag)
        {
            Activity = activity;
            Tag = tag;
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            View = OnCreateView(LayoutInflater.From(activity), null, null);
            if (View != null)
                Dialog.SetContentView(View);
            Dialog.DismissEvent += (s, e) => OnDismiss(Dialog);
            OnStart();
            Dialog.Show();
        }

        void DismissInternal()
        {
            Dialog?.Dismiss();
            Activity?.FragmentManager.Remove(this);
            OnDestroy();
            Activity = null;
        }
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> fragments = new List<Fragment>();
        internal Activity Owner { get; set; }

        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Add(Fragment fragment, string tag)
        {
            lock (fragments) fragments.Add(fragment);
            if (fragment is DialogFragment dialog)
                dialog.Attach(Owner ?? Instrumentation.Activities.LastOrDefault(), tag);
            else
            {
                // A plain framework fragment gets only OnCreate and OnStart: OnCreateView is never
                // called and no view is attached, unlike Android, which creates and attaches its
                // view.
                fragment.Activity = Owner;
                fragment.Tag = tag;
                fragment.OnCreate(null);
                fragment.OnStart();
            }
        }

        /// <summary>
        /// This only drops the fragment from the list and runs no lifecycle method, unlike Android,
        /// which stops and destroys a removed fragment.
        /// </summary>
        internal void Remove(Fragment fragment) { lock (fragments) fragments.Remove(fragment); }
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Fragment fragment, string tag)> adds = new List<(Fragment, string)>();
        static int s_nextCommit;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public virtual bool IsAddToBackStackAllowed => true;
        public virtual FragmentTransaction AddToBackStack(string name) => this;
        public virtual FragmentTransaction Add(Fragment fragment, string tag) { adds.Add((fragment, tag)); return this; }

        /// <summary>
        /// The adds run at once on the calling thread and the result is a count rising across all
        /// transactions, unlike Android, where Commit schedules the work for later and returns a
        /// back stack id only after AddToBackStack, else a negative number.
        /// </summary>
        public virtual int Commit()
        {
            foreach (var (fragment, tag) in adds)
                manager.Add(fragment, tag);
            adds.Clear();
            return System.Threading.Interlocked.Increment(ref s_nextCommit);
        }
    }
}

namespace Android.Content
{
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864,
        NewTask = 268435456,
        ClearTask = 32768,
        SingleTop = 536870912,
        NoHistory = 1073741824,
    }

    public partial class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context context, Type type) : this(context?.PackageName, type.FullName) { Type = type; }
        public string PackageName { get; }
        public string ClassName { get; }
        internal Type Type { get; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class BroadcastReceiver : Java.Lang.Object { }

    /// <summary>The settings store of the device (Settings.Secure / Settings.System read it).</summary>
    public partial class ContentResolver : Java.Lang.Object
    {
        /// <summary>
        /// The device id is a random hex string made once per run, so it changes every run, unlike
        /// Android, where it stays the same for the app on that device.
        /// </summary>
        internal readonly Dictionary<string, string> Secure = new Dictionary<string, string>
        {
            ["android_id"] = Guid.NewGuid().ToString("N").Substring(0, 16),
        };

        internal readonly Dictionary<string, string> System = new Dictionary<string, string>
        {
            ["accelerometer_rotation"] = "1",
        };
    }

    /// <summary>
    /// A context of the app. All contexts share the one device: resources, package manager,
    /// system services, settings.
    /// </summary>
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string WindowService = "window";

        internal static readonly Device Device = new Device();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Resources Resources => Device.Resources;
        public virtual AssetManager Assets => Device.Assets;
        public virtual Java.Lang.ClassLoader ClassLoader => Device.ClassLoader;
        public virtual ContentResolver ContentResolver => Device.ContentResolver;
        public virtual PackageManager PackageManager => Device.PackageManager;
        public virtual string PackageName => Device.PackageName;

        public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(name);

        public virtual void SetTheme(int resid) { }

        /// <summary>
        /// Sticky broadcasts: the battery state is answered at once, as Android does for a null
        /// receiver.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (filter.HasAction(Intent.ActionBatteryChanged))
            {
                var intent = new Intent(Intent.ActionBatteryChanged);
                intent.PutExtra(BatteryManager.ExtraLevel, SystemProperties.GetInt("stand-in.battery.level", 80));
                intent.PutExtra(BatteryManager.ExtraScale, 100);
                return intent;
            }
            // The receiver is never kept or called: every filter but the battery one gives null
            // and no later broadcast arrives, unlike Android, which delivers matching broadcasts
            // to a registered receiver.
            return null;
        }

        /// <summary>
        /// The intent is only logged: no activity is created or launched and an unmatched intent
        /// never throws, unlike Android, which starts the matching activity or throws
        /// ActivityNotFoundException.
        /// </summary>
        public virtual void StartActivity(Intent intent) => Android.App.Instrumentation.Started(intent);

        /// <summary>
        /// No deadline is kept for StartForeground here, unlike Android, which stops an app whose
        /// service, started this way, fails to call StartForeground in time.
        /// </summary>
        public virtual ComponentName StartForegroundService(Intent service) => Device.StartService(this, service);

        public virtual ComponentName StartService(Intent service) => Device.StartService(this, service);

        public virtual bool StopService(Intent service) => Device.StopService(service);
    }

    public partial class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class ContextThemeWrapper : ContextWrapper
    {
        Resources.Theme theme;
        public ContextThemeWrapper() { }
        public virtual Resources.Theme Theme => theme ??= new Resources.Theme();
        public override void SetTheme(int resid) => Theme.ResourceId = resid;
    }

    /// <summary>The one device the app runs on: its resources, services and packages.</summary>
    internal sealed class Device
    {
        readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        readonly Dictionary<Type, Android.App.Service> running = new Dictionary<Type, Android.App.Service>();

        public Resources Resources { get; } = new Resources();
        public AssetManager Assets { get; } = new AssetManager();
        public Java.Lang.ClassLoader ClassLoader { get; } = new Java.Lang.ClassLoader();
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public PackageManager PackageManager { get; } = new PackageManager();
        public string PackageName => SystemProperties.Get("stand-in.package.name", "app.android.standin");

        public Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (services.TryGetValue(name, out var service))
                    return service;
                service = name switch
                {
                    Context.ActivityService => new Android.App.ActivityManager(),
                    Context.AlarmService => new Android.App.AlarmManager(),
                    Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                    Context.NotificationService => new Android.App.NotificationManager(),
                    Context.WindowService => new WindowManagerImpl(),
                    _ => null,
                };
                if (service != null)
                    services[name] = service;
                return service;
            }
        }

        /// <summary>
        /// Only an explicit intent naming a Service subclass starts anything, and OnStartCommand
        /// always gets flags 0 and start id 1, unlike Android, which gives each start request a new
        /// id.
        /// </summary>
        public ComponentName StartService(Context context, Intent intent)
        {
            var type = intent.Component?.Type;
            if (type == null || !typeof(Android.App.Service).IsAssignableFrom(type))
                return null;
            Android.App.Service service;
            bool created;
            lock (running)
            {
                created = !running.TryGetValue(type, out service);
                if (created)
                    running[type] = service = (Android.App.Service)Activator.CreateInstance(type);
            }
            UiLoop.Main.Post(() =>
            {
                if (created)
                    service.OnCreate();
                service.OnStartCommand(intent, 0, 1);
            });
            return intent.Component;
        }

        /// <summary>Turns the screen: width and height swap and the configuration's orientation changes.</summary>
        public void Rotate(Orientation orientation)
        {
            var metrics = Resources.DisplayMetrics;
            if (Resources.Configuration.Orientation == orientation)
                return;
            Resources.Configuration.Orientation = orientation;
            (metrics.WidthPixels, metrics.HeightPixels) = (metrics.HeightPixels, metrics.WidthPixels);
        }

        public bool StopService(Intent intent)
        {
            var type = intent.Component?.Type;
            Android.App.Service service;
            lock (running)
            {
                if (type == null || !running.TryGetValue(type, out service))
                    return false;
                running.Remove(type);
            }
            UiLoop.Main.Post(service.OnDestroy);
            return true;
        }
    }

    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; private set; }
        public string Package { get; private set; }
        public string Type { get; private set; }

        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public virtual Intent SetComponent(ComponentName component) { Component = component; return this; }
        public virtual Intent SetPackage(string packageName) { Package = packageName; return this; }
        public virtual Intent SetType(string type) { Type = type; return this; }
        public virtual Intent PutExtra(string name, IParcelable value) { extras[name] = value; return this; }
        public virtual Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public virtual int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Package != null) parts.Add("pkg=" + Package);
            if (Component != null) parts.Add("cmp=" + Component);
            foreach (var e in extras) parts.Add(e.Key + "=" + e.Value);
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        public IntentFilter(string action) { actions.Add(action); }
        public bool HasAction(string action) => actions.Contains(action);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
    }

    [Flags]
    public enum ForegroundService
    {
        TypeNone = 0,
        TypeDataSync = 1,
        TypeMediaPlayback = 2,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        FullSensor = 10,
    }

    public partial class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    public partial class ActivityInfo : Java.Lang.Object
    {
        public ApplicationInfo ApplicationInfo { get; set; }
        public string Name { get; set; }
    }

    public partial class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public partial class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
        public string Label { get; set; }
        public virtual string LoadLabel(PackageManager pm) => Label;
        public virtual Android.Graphics.Drawables.Drawable LoadIcon(PackageManager pm) => new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent);
    }

    /// <summary>The installed packages: the app itself only.</summary>
    public partial class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// This is always empty, even for intents the app's own activities would match, unlike
        /// Android, which returns every matching activity.
        /// </summary>
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => new List<ResolveInfo>();

        /// <summary>
        /// The component is the type of the oldest live activity rather than the one declared as
        /// launcher, and no launcher category or new-task flag is set, unlike Android's launch
        /// intent.
        /// </summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName)
        {
            if (packageName == Android.App.Application.Context?.PackageName)
            {
                var launcher = Android.App.Instrumentation.Activities.FirstOrDefault();
                var intent = new Intent(Intent.ActionMain).SetPackage(packageName);
                if (launcher != null)
                    intent.SetComponent(new ComponentName(Android.App.Application.Context, launcher.GetType()));
                return intent;
            }
            return null;
        }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName == Android.App.Application.Context?.PackageName)
                return new PackageInfo { PackageName = packageName, VersionName = SystemProperties.Get("stand-in.package.version", "1.0") };
            throw new NameNotFoundException(packageName);
        }

        public partial class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public partial class AssetManager : Java.Lang.Object { }

    public partial class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors) { States = states; Colors = colors; }
        public int[][] States { get; }
        public int[] Colors { get; }
    }

    public partial class Configuration : Java.Lang.Object
    {
        public float FontScale { get; set; } = 1f;
        public Android.Content.Res.Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    /// <summary>The device's resources: its display metrics and configuration.</summary>
    public partial class Resources : Java.Lang.Object
    {
        static Resources s_system;

        public Resources()
        {
            DisplayMetrics = new Android.Util.DisplayMetrics
            {
                WidthPixels = SystemProperties.GetInt("stand-in.display.width", 1080),
                HeightPixels = SystemProperties.GetInt("stand-in.display.height", 2340),
                Density = SystemProperties.GetInt("ro.sf.lcd_density", 440) / 160f,
            };
            DisplayMetrics.DensityDpi = (int)(DisplayMetrics.Density * 160);
            DisplayMetrics.ScaledDensity = DisplayMetrics.Density * Configuration.FontScale;
        }

        public static Resources System => s_system ??= Context.Device.Resources;

        public virtual Configuration Configuration { get; } = new Configuration();
        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; }

        public partial class Theme : Java.Lang.Object
        {
            internal int ResourceId { get; set; }

            /// <summary>The theme declares no attributes here: every one reads as its default.</summary>
            public virtual TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(attrs.Length);
        }
    }

    public partial class TypedArray : Java.Lang.Object
    {
        internal TypedArray(int length) { Length = length; }
        public int Length { get; }
        public virtual bool GetBoolean(int index, bool defValue) => defValue;
        public virtual void Recycle() { }
    }
}

namespace Android.OS
{
    /// <summary>
    /// The device's system properties (android.os.SystemProperties): the Build values and the
    /// stand-in's device settings read them. The environment variable ANDROID_SYSTEM_PROPERTIES
    /// ("key=value;key=value") sets them at start. The rooted
    /// check reads "ro.build.tags" through Build.Tags ("test-keys" marks a rooted build).
    /// </summary>
    public static class SystemProperties
    {
        static readonly Dictionary<string, string> s_values = Load();

        static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>
            {
                ["ro.product.manufacturer"] = "Google",
                ["ro.build.tags"] = "release-keys",
                ["ro.serialno"] = "unknown",
                ["ro.build.version.sdk"] = "33",
            };
            var env = Environment.GetEnvironmentVariable("ANDROID_SYSTEM_PROPERTIES");
            if (!string.IsNullOrEmpty(env))
                foreach (var pair in env.Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    var i = pair.IndexOf('=');
                    if (i > 0)
                        values[pair.Substring(0, i).Trim()] = pair.Substring(i + 1).Trim();
                }
            return values;
        }

        public static string Get(string key, string def = "")
        {
            lock (s_values)
                return s_values.TryGetValue(key, out var v) ? v : def;
        }

        public static int GetInt(string key, int def) => int.TryParse(Get(key, null), out var v) ? v : def;
    }

    public partial class Build : Java.Lang.Object
    {
        public static string Manufacturer => SystemProperties.Get("ro.product.manufacturer");
        public static string Serial => SystemProperties.Get("ro.serialno", "unknown");
        public static string Tags => SystemProperties.Get("ro.build.tags", null);

        public partial class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)SystemProperties.GetInt("ro.build.version.sdk", 33);
        }
    }

    public enum BuildVersionCodes
    {
        JellyBeanMr2 = 18,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
    }

    public interface IParcelable : IJavaObject { }

    public interface IBinder : IJavaObject { }

    /// <summary>A key/value bag of saved state and arguments.</summary>
    public partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle() { }

        public virtual void PutString(string key, string value) => values[key] = value;
        public override string ToString() => "Bundle[{" + string.Join(", ", values.Select(v => v.Key + "=" + v.Value)) + "}]";
    }

    /// <summary>Counts down on the UI loop, ticking every interval.</summary>
    public abstract partial class CountDownTimer : Java.Lang.Object
    {
        readonly long millisInFuture;
        readonly long countDownInterval;
        int generation;

        protected CountDownTimer(long millisInFuture, long countDownInterval)
        {
            this.millisInFuture = millisInFuture;
            this.countDownInterval = countDownInterval;
        }

        public abstract void OnTick(long millisUntilFinished);
        public abstract void OnFinish();

        public CountDownTimer Start()
        {
            var run = System.Threading.Interlocked.Increment(ref generation);
            var end = Environment.TickCount64 + millisInFuture;
            void Tick()
            {
                if (run != generation)
                    return;
                var left = end - Environment.TickCount64;
                if (left <= 0)
                {
                    OnFinish();
                    return;
                }
                OnTick(left);
                UiLoop.Main.PostDelayed(Tick, TimeSpan.FromMilliseconds(Math.Min(left, countDownInterval)));
            }
            UiLoop.Main.Post(Tick);
            return this;
        }
    }

    /// <summary>The app's process. Killing it stops the UI loop: the app runs no more.</summary>
    public partial class Process : Java.Lang.Object
    {
        public static int MyPid() => Environment.ProcessId;

        /// <summary>
        /// Only the UI loop stops: the host process keeps running and other process ids are
        /// ignored, unlike Android, which ends the process.
        /// </summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                UiLoop.Main.Kill();
        }
    }

    public partial class Looper : Java.Lang.Object
    {
        static readonly Looper s_main = new Looper();
        public static Looper MainLooper => s_main;
    }

    /// <summary>Posts work to the UI loop (the main looper is the only one).</summary>
    public partial class Handler : Java.Lang.Object
    {
        public Handler(Looper looper) { }
        public bool Post(Action action) { UiLoop.Main.Post(action); return true; }

        public partial interface ICallback : IJavaObject { }
    }

    public partial class BatteryManager : Java.Lang.Object
    {
        public const string ExtraLevel = "level";
        public const string ExtraScale = "scale";
    }
}

namespace Android.Provider
{
    public partial class Settings : Java.Lang.Object
    {
        public partial class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                lock (resolver.Secure)
                    return resolver.Secure.TryGetValue(name, out var v) ? v : null;
            }
        }

        public partial class System : Java.Lang.Object
        {
            public const string AccelerometerRotation = "accelerometer_rotation";

            public static int GetInt(ContentResolver resolver, string name, int def)
            {
                lock (resolver.System)
                    return resolver.System.TryGetValue(name, out var v) && int.TryParse(v, out var i) ? i : def;
            }
        }
    }
}

namespace Android.Drm
{
    /// <summary>The DRM framework: reports the engines the device has ("stand-in.drm.engines").</summary>
    public partial class DrmManagerClient : Java.Lang.Object
    {
        public DrmManagerClient(Context context) { }

        public virtual string[] GetAvailableDrmEngines()
            => SystemProperties.Get("stand-in.drm.engines", "Widevine DRM plug-in").Split(',', StringSplitOptions.RemoveEmptyEntries);
    }
}

namespace Android.Media
{
    /// <summary>A DRM scheme of the device: the Widevine one answers its properties.</summary>
    public sealed partial class MediaDrm : Java.Lang.Object
    {
        public const string PropertySecurityLevel = "securityLevel";
        public const string PropertyVendor = "vendor";

        static readonly Java.Util.UUID Widevine = new Java.Util.UUID(unchecked((long)0xEDEF8BA979D64ACEUL), unchecked((long)0xA3C827DCD51D21EDUL));

        public MediaDrm(Java.Util.UUID uuid)
        {
            if (!Widevine.Equals(uuid))
                throw new UnsupportedSchemeException("Unsupported DRM scheme: " + uuid);
        }

        public string GetPropertyString(string propertyName) => propertyName switch
        {
            PropertySecurityLevel => SystemProperties.Get("stand-in.widevine.level", "L3"),
            PropertyVendor => "Google",
            _ => throw new Java.Lang.IllegalStateException("Unknown property " + propertyName),
        };
    }

    public class UnsupportedSchemeException : Java.Lang.Exception
    {
        public UnsupportedSchemeException(string message) : base(message) { }
    }

    public partial class MediaCodec : Java.Lang.Object
    {
        public sealed partial class BufferInfo : Java.Lang.Object { }
    }

    public sealed partial class MediaFormat : Java.Lang.Object { }
}

namespace Android.Net
{
    public abstract partial class Uri : Java.Lang.Object, IParcelable
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);

        sealed class StringUri : Uri
        {
            readonly string value;
            public StringUri(string value) { this.value = value; }
            public override string ToString() => value;
        }
    }
}

namespace Android.Telephony
{
    public partial class TelephonyManager : Java.Lang.Object { }
}

namespace Android.Util
{
    public class AndroidException : System.Exception
    {
        public AndroidException(string message) : base(message) { }
    }
}
