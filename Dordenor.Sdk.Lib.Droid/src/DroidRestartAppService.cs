/*
 * Restarts the app by scheduling the splash activity to launch shortly after the app is closed
 * through the injected system service.
 */
using Dordenor.Sdk.Abstractions.Services;

using Java.Lang;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidRestartAppService : IRestartAppService
    {
        private readonly ISystemService systemService;
        private readonly System.Type splashActivityType;

        public DroidRestartAppService(System.Type splashActivityType, ISystemService systemService)
        {
            this.splashActivityType = splashActivityType;
            this.systemService = systemService;
        }

        #region IRestartAppService

        public void RestartApp()
        {
            var context = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            var intent = new Android.Content.Intent(context, this.splashActivityType);
            int RESTART_APP_PENDING_INTENT_REQUEST_CODE = 123456;
            // CancelCurrent replaces any pending intent already registered with this request code,
            // so repeated restarts do not reuse an old one.
            var pendingIntent = Android.App.PendingIntent.GetActivity(context, RESTART_APP_PENDING_INTENT_REQUEST_CODE, intent, Android.App.PendingIntentFlags.CancelCurrent);

            Android.App.AlarmManager mgr = context.GetSystemService(Android.Content.Context.AlarmService) as Android.App.AlarmManager;
            // The alarm fires 100 ms from now by wall-clock time; without an AlarmManager, the app
            // only closes.
            if (mgr != null)
                mgr.Set(Android.App.AlarmType.Rtc, JavaSystem.CurrentTimeMillis() + 100, pendingIntent);

            systemService.CloseApp();
        }

        #endregion
    }
}
