/*
 * Android application class built on the Dordenor SDK base that exposes a Cast application id
 * through IChromecastApp.
 */
using Android.App;
using Android.Runtime;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using Dordenor.Sdk.XF.Droid;
using Dordenor.Sdk.Abstractions.Data;
using Velrazo.Mobile;

namespace Velrazo.Mobile.Droid
{
    [Application]
    public class MainApplication : DordenorSdkXfDroidApp, IChromecastApp
    {
        public MainApplication(System.IntPtr handle, JniHandleOwnership transer)
            : base(handle, transer)
        {
        }

        /// <summary>
        /// Read once, at construction, from a fresh settings object.
        /// </summary>
        public string CastAppId { get; } = ((AppSettings)new VelrazoAppSettings()).CastAppId;
    }
}
