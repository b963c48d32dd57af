/*
 * Runs an Android foreground service that keeps a low-importance ongoing notification up while
 * media plays. Start and Stop build an explicit intent for this same class and ask the application
 * context to start or stop it. The instance that Android creates for that intent handles
 * OnStartCommand, which creates the notification channel and promotes the service to the
 * foreground.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidApplication = Android.App.Application;
using AndroidX.Core.App;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    [Service(Name = "com.android.DroidMediaPlaybackForegroundService")]
    public class DroidMediaPlaybackForegroundService : Service, IDroidMediaPlaybackForegroundService
    {
        /// <summary>
        /// Returning null means the service cannot be bound and is only used as a started service.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public void Start()
        {
            Intent inatentService = new Intent(AndroidApplication.Context,
            typeof(DroidMediaPlaybackForegroundService));

            // StartForegroundService (API 26) obliges the service to call StartForeground shortly
            // after, which OnStartCommand does on every start.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                AndroidApplication.Context.StartForegroundService(inatentService);
            else
                AndroidApplication.Context.StartService(inatentService);
        }

        public void Stop()
        {
            Intent inatentService = new Intent(AndroidApplication.Context,
            typeof(DroidMediaPlaybackForegroundService));

            AndroidApplication.Context.StopService(inatentService);
        }

        [return: GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnumAttribute] StartCommandFlags flags, int startId)
        {
            // The channel id is also used as the user-visible channel name.
            string CHANNEL_ID = "ForegroundServiceChannel";
            int notificationId = 1001;
            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // On API 26 and above a notification must belong to a channel. Creating a channel
                // that already exists leaves it in place, so repeated starts are harmless.
                var channel = new NotificationChannel(CHANNEL_ID, CHANNEL_ID, NotificationImportance.Low);
                notificationManager.CreateNotificationChannel(channel);
            }

            var notification = new NotificationCompat.Builder(this, CHANNEL_ID)
                .SetPriority(NotificationCompat.PriorityHigh)
                .SetOngoing(true)
                .SetChannelId(CHANNEL_ID)
                .SetAutoCancel(true);

            // On API 33 and above the media playback service type is passed explicitly. Earlier
            // versions use the overload without a type.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
            {
                StartForeground(notificationId, notification.Build(), Android.Content.PM.ForegroundService.TypeMediaPlayback);
            }
            else
            {
                StartForeground(notificationId, notification.Build());
            }

            return base.OnStartCommand(intent, flags, startId);
        }
    }
}
