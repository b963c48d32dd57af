/*
 * Android application class that starts the shared base app with VellaTix settings and exposes the
 * Cast app id from those settings.
 */
using Android.Runtime;
using VellaTix.Portable;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Droid;

namespace VellaTix.App.XF.Droid
{
    [global::Android.App.Application]
    public class MainApplication : CalleLinXfDroidApp, IChromecastApp
    {
        public string CastAppId { get; } = new VellaTixAppSettings().CastAppId;
        
        /// <summary>
        /// Xamarin.Android calls this constructor to create the application.
        /// </summary>
        public MainApplication(System.IntPtr handle, JniHandleOwnership ownership)
          : base(handle, ownership, new VellaTixAppSettings())
        {
        }
    }
}
