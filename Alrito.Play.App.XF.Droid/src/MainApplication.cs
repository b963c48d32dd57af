/*
 * Android application class created by the runtime through the JNI handle constructor. It exposes
 * the Cast receiver ID, taken from a fresh settings instance, and its lifecycle overrides only
 * call the base class.
 */
using System;
using Android.App;
using Android.Runtime;
using Dordenor.Sdk.XF.Droid;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using Java.Util.Concurrent;

namespace Alrito.Play.App.XF.Droid
{
	[Application]
	public class MainApplication : DordenorSdkXfDroidApp, IChromecastApp
	{
        public string CastAppId { get; }

        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {
            CastAppId = new Alrito.Play.Portable.AlritoPlayAppSettings().CastAppId;
        }

        public override void OnCreate()
		{
			base.OnCreate();
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
		}
	}
}
