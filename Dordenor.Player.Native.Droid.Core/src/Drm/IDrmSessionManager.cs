using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSessionManager']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/DrmSessionManager", "", "Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker")]
	public interface IDrmSessionManager : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSessionManager']/method[@name='acquireSession' and count(parameter)=3 and parameter[1][@type='android.os.Looper'] and parameter[2][@type='com.google.android.exoplayer2.drm.DrmSessionEventListener.EventDispatcher'] and parameter[3][@type='com.google.android.exoplayer2.Format']]"
		[Register ("acquireSession", "(Landroid/os/Looper;Lcom/google/android/exoplayer2/drm/DrmSessionEventListener$EventDispatcher;Lcom/google/android/exoplayer2/Format;)Lcom/google/android/exoplayer2/drm/DrmSession;", "GetAcquireSession_Landroid_os_Looper_Lcom_google_android_exoplayer2_drm_DrmSessionEventListener_EventDispatcher_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Drm.IDrmSession AcquireSession (global::Android.OS.Looper p0, global::Com.Google.Android.Exoplayer2.Drm.DrmSessionEventListenerEventDispatcher p1, global::Com.Google.Android.Exoplayer2.Format p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSessionManager']/method[@name='getCryptoType' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.Format']]"
		[Register ("getCryptoType", "(Lcom/google/android/exoplayer2/Format;)I", "GetGetCryptoType_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker, Dordenor.Player.Native.Droid.Core")]
		int GetCryptoType (global::Com.Google.Android.Exoplayer2.Format p0);

	}
}
