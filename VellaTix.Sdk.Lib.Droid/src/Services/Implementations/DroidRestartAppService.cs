/*
 * Restarts the app by starting its own launch intent as a new task in place of the existing one,
 * then kills the current process.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    using Abstractions.Data;
    using Abstractions.Services;

    public class DroidRestartAppService : IRestartAppService
    {
        public void RestartApp(RestartReasonType reasonType = RestartReasonType.Standard)
        {
            var ctx = Application.Context;
            var packageManager = ctx.PackageManager;
            var intent = packageManager.GetLaunchIntentForPackage(ctx.PackageName);

            // NewTask lets the intent start from the application context, and ClearTask and
            // ClearTop remove the old activity stack.
            intent.AddFlags(ActivityFlags.NewTask);
            intent.AddFlags(ActivityFlags.ClearTask);
            intent.AddFlags(ActivityFlags.ClearTop);

            ctx.StartActivity(intent);
            Process.KillProcess(Process.MyPid());
            ((Activity)ctx).FinishAffinity();
        }
    }
}
