using System;
using Android.Runtime;
using Dordenor.Sdk.XF.Droid;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.XF.Droid
{
    /// <summary>
    /// The SDK's Android application of the VellaTix generation: the Dordenor one, made with the
    /// app's settings.
    /// </summary>
    public class CalleLinXfDroidApp : DordenorSdkXfDroidApp
    {
        public CalleLinXfDroidApp(IntPtr handle, JniHandleOwnership transfer, AppSettings appSettings) : base(handle, transfer)
        {
            AppSettings = appSettings;
        }

        public AppSettings AppSettings { get; }
    }
}
