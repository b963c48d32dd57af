/*
 * Shares an image from a URL to Instagram on Android. ShareToInstagram ignores calls while one is
 * already running, and hands off to the caller's share action when Instagram is not installed.
 * Otherwise it downloads the image on a background thread into the app cache under a fixed name.
 * It then builds a bottom dialog on the main thread that lists the Instagram activities accepting
 * an image send, plus a trailing "more" row. The intent and dialog sit in static fields so the
 * nested view holder can target the chosen activity, start it and dismiss the dialog.
 */
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.IO;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Sentry.Data;
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using VellaTix.Sdk.Portable.Services;
using Application = Android.App.Application;
using Platform = Xamarin.Essentials.Platform;
using Exception = System.Exception;
using Android.Util;
using Xamarin.Essentials;
using Android.Net;
using System.IO;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    /// <summary>
    /// Implements native share logic
    /// </summary>
    public class DroidShareAssetService : IShareAssetService
    {
        private const string MimeType = "image/*";
        /// <summary>
        /// Fixed name, so each share overwrites the previous cached image, and
        /// CreateInstagramIntentChooser rebuilds the same path to find it.
        /// </summary>
        private const string Filename = "share_image.jpg";
        private const string InstagramPackageName = "com.instagram.android";

        /// <summary>
        /// Static so the nested ViewHolder can reach them; every instance shares them, and each new
        /// chooser replaces both.
        /// </summary>
        private static Intent ShareIntent;
        private static Dialog Dialog;

        private readonly IStringsService stringsService;
        private readonly IToastService toastService;

        /// <summary>
        /// Set before any await. The early-exit paths and the error path clear it, and on success
        /// it is cleared inside the main-thread callback, so a repeat tap before the dialog appears
        /// does nothing.
        /// </summary>
        private bool isShareInProgress;

        /// <summary>
        /// Creates new share service
        /// </summary>
        /// <param name="stringsService">The strings service</param>
        /// <param name="toastService">The service to show toast messages</param>
        public DroidShareAssetService(IStringsService stringsService, IToastService toastService)
        {
            this.stringsService = stringsService;
            this.toastService = toastService;
        }

        ///<inheritdoc cref="IShareAssetService.ShareToInstagram(string, Func{Task})"/>
        public async Task ShareToInstagram(string imageUrl, Func<Task> defaultShareAction)
        {
            // A repeated call returns at once without running the fallback action.
            if (isShareInProgress)
            {
                return;
            }

            isShareInProgress = true;

            if (!IsAppInstalled(InstagramPackageName))
            {
                await defaultShareAction();
                // Cleared only after the fallback share action has completed.
                isShareInProgress = false;

                return;
            }

            try
            {
                // WebClient.DownloadData blocks until the whole body arrives, so the download and
                // file write run off the calling thread.
                await Task.Run(() => DownloadPicture(imageUrl));

                // Creation of native Chooser must be done on UI Thread
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    CreateInstagramIntentChooser(defaultShareAction);
                    // Cleared once the dialog is shown, not when it is dismissed, so another share
                    // can start while the dialog is open.
                    isShareInProgress = false;
                });
            }
            catch (Exception e)
            {
                // Download or file-write failures raise here; the user gets a retry toast before
                // the error is reported.
                toastService.ShowToast(stringsService.Format("sdk.generalErrorTryAgain"));
                isShareInProgress = false;
                await e.SendToSentryAsync(ErrorLevel.Error);
            }
        }

        /// <summary>
        /// Loads the whole response into memory, then writes it to the cache directory;
        /// FileMode.Create truncates any earlier file of the same name.
        /// </summary>
        private static void DownloadPicture(string imageUrl)
        {
            using Stream stream = new MemoryStream(new WebClient().DownloadData(imageUrl));

            // Create directory and file to store the image
            string directoryPath = FileSystem.CacheDirectory;
            System.IO.Directory.CreateDirectory(directoryPath);
            string filePath = System.IO.Path.Combine(directoryPath, Filename);

            // The source is a MemoryStream over the full download, so its Length is the exact byte
            // count and one Read fills the buffer.
            var Content = new byte[stream.Length];
            using FileStream fileSave = new FileStream(filePath, FileMode.Create);

            // Save bytes
            stream.Read(Content, 0, (int)stream.Length);
            int writtenBytes = Content.Length;
            fileSave.Write(Content, 0, writtenBytes);
        }

        private void CreateInstagramIntentChooser(Func<Task> defaultShareAction)
        {
            // Must resolve to the same path that DownloadPicture wrote, or the FileProvider URI
            // points at a missing file.
            string originalFilePath = FileSystem.CacheDirectory + '/' + Filename;

            ShareIntent = new Intent(Intent.ActionSend);
            // Restricting the package makes the query below return only Instagram's activities.
            ShareIntent.SetPackage(InstagramPackageName);
            ShareIntent.SetType(MimeType);

            var imageFile = new Java.IO.File(originalFilePath);
            string packageName = Application.Context.PackageName;
            // The authority is the app package name plus ".fileProvider". The content URI lets
            // Instagram read a file in this app's private cache.
            Android.Net.Uri imageUri = FileProvider.GetUriForFile(Platform.CurrentActivity.Application, packageName + ".fileProvider", imageFile);

            ShareIntent.PutExtra(Intent.ExtraStream, (IParcelable)imageUri);

            // One ResolveInfo per Instagram activity that accepts an image ACTION_SEND; these
            // become the dialog rows.
            var targetedShareIntents = Platform.CurrentActivity.PackageManager?.QueryIntentActivities(ShareIntent, 0);

            Dialog = new Dialog(Platform.CurrentActivity);
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            // The attributes are read, changed and assigned back so the bottom gravity takes
            // effect.
            WindowManagerLayoutParams wmlp = Dialog.Window.Attributes;
            wmlp.Gravity = GravityFlags.Bottom;
            Dialog.Window.Attributes = wmlp;
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Black));
            Dialog.SetCanceledOnTouchOutside(true);
            Dialog.SetContentView(Resource.Layout.app_chooser_dialog);

            TextView title = Dialog.FindViewById<TextView>(Resource.Id.title);
            title.Text = stringsService.Format("sdk.shareAssetLabel");

            RecyclerView recyclerView = Dialog.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            var adapter = new AppsAdapter(targetedShareIntents, stringsService, defaultShareAction);
            recyclerView?.SetAdapter(adapter);

            Dialog.Show();
            // -1 and -2 are MatchParent and WrapContent: full width, with height fitted to the
            // list.
            Dialog.Window?.SetLayout(-1, -2);
        }

        private static bool IsAppInstalled(string packageName)
        {
            bool installed;
            var packageManger = Platform.CurrentActivity.PackageManager;

            try
            {
                // GetPackageInfo throws NameNotFoundException when the package is absent, which
                // the catch turns into false.
                packageManger?.GetPackageInfo(packageName, PackageInfoFlags.Activities);
                installed = true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                installed = false;
            }

            return installed;
        }

        /// <summary>
        /// Rows 0 to apps.Count - 1 show resolved activities, and the last row is the "more" entry.
        /// </summary>
        private class AppsAdapter : RecyclerView.Adapter
        {
            private readonly IList<ResolveInfo> apps;
            private readonly IStringsService stringsService;
            private readonly Func<Task> defaultShareAction;

            /// <summary>
            /// Captured when the adapter is created, and used to load each row's icon and label.
            /// </summary>
            private readonly PackageManager packageManager = Platform.CurrentActivity.PackageManager;

            public AppsAdapter(IList<ResolveInfo> apps, IStringsService stringsService, Func<Task> defaultShareAction)
            {
                this.apps = apps;
                this.stringsService = stringsService;
                this.defaultShareAction = defaultShareAction;
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                if (holder is not ViewHolder viewHolder)
                {
                    return;
                }

                // We should show other apps and then custom app
                if (position < apps.Count)
                {
                    viewHolder.Icon.SetImageDrawable(apps[position].LoadIcon(packageManager));
                    viewHolder.Name.Text = apps[position].LoadLabel(packageManager);
                    // Stored for the click handler, which uses it to pick the target activity.
                    viewHolder.ResolveInfo = apps[position];
                }
                else
                {
                    viewHolder.Icon.SetImageResource(Resource.Drawable.more_horiz);
                    viewHolder.Name.Text = stringsService.Format("sdk.more").ToUpperFirst();
                    // ResolveInfo is left unset on this path, which is how the click handler
                    // recognises the "more" row.
                    viewHolder.DefaultShareAction = defaultShareAction;
                }
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                View itemView = LayoutInflater.From(Platform.CurrentActivity).Inflate(Resource.Layout.app_chooser_item, parent, false);

                return new ViewHolder(itemView);
            }

            // Plus one for default share option
            public override int ItemCount => apps.Count + 1;

            private class ViewHolder : RecyclerView.ViewHolder
            {
                public readonly ImageView Icon;
                public readonly TextView Name;
                public Func<Task> DefaultShareAction { get; set; }
                public ResolveInfo ResolveInfo { get; set; }

                public ViewHolder(View view) : base(view)
                {
                    Name = view.FindViewById<TextView>(Resource.Id.name);
                    Icon = view.FindViewById<ImageView>(Resource.Id.icon);
                    // Attached once per holder at creation; the handler reads whatever data was
                    // bound last.
                    view.Click += ViewOnClick;
                }

                private void ViewOnClick(object sender, EventArgs e)
                {
                    // The "more" row is told apart by a null ResolveInfo; the default action is
                    // started without awaiting it.
                    if (ResolveInfo == null && DefaultShareAction != null)
                    {
                        // Show default share options
                        DefaultShareAction();
                    }
                    else
                    {
                        // Share to selected Instagram source - story, feed, profile, etc
                        ActivityInfo activityInfo = ResolveInfo?.ActivityInfo;
                        // Without a package and activity name no component can be built, so it
                        // returns and the dialog stays open.
                        if (activityInfo?.ApplicationInfo?.PackageName == null || activityInfo.Name == null)
                        {
                            return;
                        }

                        // An explicit component sends the shared intent, with its stream extra,
                        // straight to the chosen Instagram activity.
                        var name = new ComponentName(activityInfo.ApplicationInfo.PackageName, activityInfo.Name);
                        ShareIntent.SetComponent(name);
                        Platform.CurrentActivity.StartActivity(ShareIntent);
                    }

                    // Reached after either branch, so picking the "more" row or an app closes the
                    // chooser.
                    Dialog.Dismiss();
                }
            }
        }
    }
}
