// Stand-in for the AndroidX bindings (AppCompat, Core, Fragment, Lifecycle, MediaRouter,
// RecyclerView) and Google.Android.Material (BottomNavigation, Snackbar, TextField): the members the
// project calls, doing their plain work on the stand-in's views.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.Fragment.App
{
    /// <summary>An AndroidX fragment: attached to its activity by a fragment transaction.</summary>
    public partial class Fragment : Java.Lang.Object
    {
        public Fragment() { }

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public string Tag { get; internal set; }
        public Bundle Arguments { get; set; }
        public View View { get; internal set; }
        public virtual Lifecycle.Lifecycle Lifecycle { get; } = new Lifecycle.Lifecycle();

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }

        /// <summary>
        /// The whole lifecycle from attach to resume runs synchronously inside Commit, and OnCreate
        /// is handed Arguments as its saved state, unlike AndroidX, which passes the saved-instance
        /// bundle there, null on a first add.
        /// </summary>
        internal virtual void PerformAdd(FragmentActivity activity, string tag)
        {
            Activity = activity;
            Tag = tag;
            OnAttach(activity);
            OnCreate(Arguments);
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Created;
            View = OnCreateView(LayoutInflater.From(activity), null, null);
            if (View != null)
                OnViewCreated(View, null);
            OnStart();
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Started;
            OnResume();
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Resumed;
        }

        internal virtual void PerformRemove()
        {
            OnPause();
            OnStop();
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Created;
            if (View != null)
            {
                View.Parent?.RemoveView(View);
                OnDestroyView();
                View = null;
            }
            OnDestroy();
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Destroyed;
            OnDetach();
            Activity = null;
        }
    }

    /// <summary>A dialog fragment: its view is shown in a dialog window over the activity.</summary>
    public partial class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
    {
        public DialogFragment() { }

        public Dialog Dialog { get; private set; }
        public virtual bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();

        public virtual void Dismiss() => Activity?.SupportFragmentManager.BeginTransaction().Remove(this).Commit();

        public virtual void DismissAllowingStateLoss() => Dismiss();

        public virtual void OnDismiss(IDialogInterface dialog) { }

        internal override void PerformAdd(FragmentActivity activity, string tag)
        {
            Activity = activity;
            Tag = tag;
            OnAttach(activity);
            OnCreate(Arguments);
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Created;
            Dialog = OnCreateDialog(null);
            View = OnCreateView(LayoutInflater.From(activity), null, null);
            if (View != null)
            {
                Dialog.SetContentView(View);
                OnViewCreated(View, null);
            }
            Dialog.SetCancelable(Cancelable);
            Dialog.DismissEvent += OnDialogDismissed;
            Dialog.Show();
            OnStart();
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Started;
            OnResume();
            Lifecycle.CurrentState = AndroidX.Lifecycle.Lifecycle.State.Resumed;
        }

        internal override void PerformRemove()
        {
            var dialog = Dialog;
            if (dialog != null)
            {
                dialog.DismissEvent -= OnDialogDismissed;
                dialog.Dismiss();
            }
            base.PerformRemove();
            if (dialog != null)
                OnDismiss(dialog);
            Dialog = null;
        }

        void OnDialogDismissed(object sender, EventArgs e) => Dismiss();
    }

    public partial class FragmentActivity : Android.App.Activity
    {
        FragmentManager supportFragmentManager;

        public FragmentActivity() { }

        public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(this);

        /// <summary>Enters picture-in-picture: the activity reports the mode and is told of the change.</summary>
        public virtual bool EnterPictureInPictureMode(PictureInPictureParams @params)
        {
            if (!IsInPictureInPictureMode)
            {
                IsInPictureInPictureMode = true;
                OnPictureInPictureModeChanged(true, Resources.Configuration);
            }
            return true;
        }
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        /// <summary>The fragments added and not yet removed, in order.</summary>
        public IList<Fragment> Fragments { get { lock (fragments) return fragments.ToList(); } }

        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Add(Fragment fragment, string tag)
        {
            lock (fragments) fragments.Add(fragment);
            fragment.PerformAdd(activity, tag);
        }

        internal void Remove(Fragment fragment)
        {
            bool removed;
            lock (fragments) removed = fragments.Remove(fragment);
            if (removed)
                fragment.PerformRemove();
        }
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> operations = new List<Action>();
        static int s_commits;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public virtual bool IsAddToBackStackAllowed => true;
        /// <summary>
        /// The name is ignored and nothing goes on a back stack, so a back press never reverses the
        /// transaction, unlike AndroidX.
        /// </summary>
        public virtual FragmentTransaction AddToBackStack(string name) => this;
        public virtual FragmentTransaction Add(Fragment fragment, string tag) { operations.Add(() => manager.Add(fragment, tag)); return this; }
        public virtual FragmentTransaction Remove(Fragment fragment) { operations.Add(() => manager.Remove(fragment)); return this; }

        /// <summary>
        /// Every queued operation runs at once on the calling thread, unlike AndroidX, where Commit
        /// only schedules the transaction on the main thread and CommitNow runs it at once. The
        /// result is a count that rises across all transactions even without AddToBackStack, where
        /// AndroidX returns a negative number.
        /// </summary>
        public virtual int Commit()
        {
            foreach (var op in operations)
                op();
            operations.Clear();
            return System.Threading.Interlocked.Increment(ref s_commits);
        }
    }
}

namespace AndroidX.Lifecycle
{
    public partial class Lifecycle : Java.Lang.Object
    {
        public virtual State CurrentState { get; internal set; } = State.Initialized;

        public sealed partial class State : Java.Lang.Object
        {
            State(string name) { Name = name; }
            public string Name { get; }
            public static State Destroyed { get; } = new State("DESTROYED");
            public static State Initialized { get; } = new State("INITIALIZED");
            public static State Created { get; } = new State("CREATED");
            public static State Started { get; } = new State("STARTED");
            public static State Resumed { get; } = new State("RESUMED");
            public override string ToString() => Name;
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity() { }
    }
}

namespace AndroidX.Core.App
{
    public partial class NotificationCompat : Java.Lang.Object
    {
        public const int PriorityHigh = 1;

        public partial class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId) { notification.ChannelId = channelId; }

            public virtual Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public virtual Builder SetChannelId(string channelId) { notification.ChannelId = channelId; return this; }
            public virtual Builder SetOngoing(bool ongoing) { notification.Ongoing = ongoing; return this; }
            public virtual Builder SetPriority(int pri) { notification.Priority = pri; return this; }
            public virtual Notification Build() => notification;
        }
    }
}

namespace AndroidX.Core.Content
{
    public partial class ContextCompat : Java.Lang.Object
    {
        /// <summary>The colour of a colour resource: android.R's own, or the app's &lt;color&gt; of that
        /// name in the values XML embedded in the assembly whose Resource.Color declares the id.</summary>
        public static int GetColor(Context context, int id)
        {
            if (id == Android.Resource.Color.Transparent)
                return 0;
            var (assembly, name) = Android.Views.ResourceNames.Find(id, "Color");
            foreach (var resource in assembly.GetManifestResourceNames())
            {
                if (!resource.Replace('\\', '/').Contains("values", StringComparison.OrdinalIgnoreCase) || !resource.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    continue;
                using var stream = assembly.GetManifestResourceStream(resource);
                var color = System.Xml.Linq.XElement.Load(stream).Elements("color").FirstOrDefault(e => (string)e.Attribute("name") == name);
                if (color != null)
                    return ParseColor(color.Value.Trim());
            }
            throw new Android.Content.Res.Resources.NotFoundException("Color '" + name + "' (" + id + ") has no <color> in " + assembly.GetName().Name);
        }

        static int ParseColor(string hex)
        {
            var argb = Convert.ToUInt32(hex.TrimStart('#'), 16);
            return unchecked((int)(hex.Length <= 7 ? argb | 0xff000000 : argb));
        }
    }

    /// <summary>Content URIs for the app's files.</summary>
    public partial class FileProvider : Java.Lang.Object
    {
        /// <summary>
        /// No path configuration is consulted: the URI is the authority plus the bare file name and
        /// no file is refused, unlike AndroidX, which maps the file through its configured roots
        /// and throws for a file outside them.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
            => Android.Net.Uri.Parse("content://" + authority + "/" + System.IO.Path.GetFileName(file.Path));
    }
}

namespace AndroidX.Core.View
{
    public partial class WindowCompat : Java.Lang.Object
    {
        public static void SetDecorFitsSystemWindows(Window window, bool decorFitsSystemWindows) => window.DecorFitsSystemWindows = decorFitsSystemWindows;
    }

    public partial class WindowInsetsCompat : Java.Lang.Object
    {
        public sealed partial class Type : Java.Lang.Object
        {
            public static int StatusBars() => 1;
            public static int NavigationBars() => 2;
            public static int SystemBars() => StatusBars() | NavigationBars();
        }
    }
}

namespace AndroidX.MediaRouter.App
{
    public partial class MediaRouteButton : Android.Views.View
    {
        public MediaRouteButton(Context context) : base(context) { }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>A recycler view: it binds every item of its adapter into its children.</summary>
    public partial class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }

        Adapter adapter;

        /// <summary>
        /// Every item of the adapter is created and bound at once, in order, with no layout
        /// manager, no recycling and no later change notifications, unlike AndroidX, which binds
        /// only the items its layout manager shows.
        /// </summary>
        public virtual void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
            RemoveAllViews();
            if (adapter == null)
                return;
            for (var i = 0; i < adapter.ItemCount; i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView) { ItemView = itemView; }
            public Android.Views.View ItemView { get; }
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public partial class BottomNavigationView : FrameLayout
    {
        public BottomNavigationView(Context context) : base(context) { }
    }
}

namespace Google.Android.Material.Snackbar
{
    /// <summary>A snackbar: shown as a line on standard output; its action can be tapped by the host.</summary>
    public partial class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        Snackbar(View view, string text, int duration) { View = view; Text = text; Duration = duration; }

        public View View { get; }
        public string Text { get; }
        public int Duration { get; }
        public string ActionText { get; private set; }
        Action<View> action;

        /// <summary>The snackbar shown now, if any.</summary>
        public static Snackbar Current { get; private set; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        public virtual Snackbar SetAction(string text, Action<View> listener) { ActionText = text; action = listener; return this; }

        /// <summary>
        /// Nothing is drawn on the view and the duration is ignored, so the snackbar stays Current
        /// until it is dismissed or another is shown, whereas Material hides it after its duration.
        /// </summary>
        public virtual void Show()
        {
            Current = this;
            Console.WriteLine("[snackbar] " + Text + (ActionText != null ? " [" + ActionText + "]" : ""));
        }

        public virtual void Dismiss()
        {
            if (Current == this)
                Current = null;
        }

        /// <summary>The finger taps the snackbar's action.</summary>
        public void PerformAction()
        {
            action?.Invoke(View);
            Dismiss();
        }
    }
}

namespace Google.Android.Material.TextField
{
    public partial class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context) { }
    }

    /// <summary>A text input layout: a hint over the edit text it holds.</summary>
    public partial class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }

        public virtual string Hint { get; set; }

        public virtual EditText EditText => Find<EditText>(this);

        static T Find<T>(ViewGroup group) where T : View
        {
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                if (child is T t)
                    return t;
                if (child is ViewGroup g && Find<T>(g) is T found)
                    return found;
            }
            return null;
        }
    }
}
