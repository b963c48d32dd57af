using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSessionManagerProvider']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/DrmSessionManagerProvider", "", "Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProviderInvoker")]
	public interface IDrmSessionManagerProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSessionManagerProvider']/method[@name='get' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.MediaItem']]"
		[Register ("get", "(Lcom/google/android/exoplayer2/MediaItem;)Lcom/google/android/exoplayer2/drm/DrmSessionManager;", "GetGet_Lcom_google_android_exoplayer2_MediaItem_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProviderInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManager Get (global::Com.Google.Android.Exoplayer2.MediaItem p0);

	}
}
