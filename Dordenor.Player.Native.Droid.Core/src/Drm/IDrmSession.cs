/*
 * Exposes the Java DrmSession interface to managed code as IDrmSession. Each member's Register
 * attribute gives the Java method name, its JNI signature and a handler in IDrmSessionInvoker
 * inside Dordenor.Player.Native.Droid.Core. The Android runtime uses these to route calls in both
 * directions: managed callers reach a Java session through the invoker, and Java calls into a
 * managed implementation go through the named handler. Acquire and Release take the same event
 * dispatcher type. QueryKeyStatus returns a Java Map, which is marshalled as an IDictionary of
 * string to string.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/DrmSession", "", "Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker")]
	public interface IDrmSession : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// Getter-only property mapped to getCryptoConfig, which returns the Java CryptoConfig
		/// interface as ICryptoConfig. A managed implementation supplies only the getter, because
		/// the interface declares no setter.
		/// </summary>
		global::Com.Google.Android.Exoplayer2.Decoder.ICryptoConfig CryptoConfig {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='getCryptoConfig' and count(parameter)=0]"
			[Register ("getCryptoConfig", "()Lcom/google/android/exoplayer2/decoder/CryptoConfig;", "GetGetCryptoConfigHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		/// <summary>
		/// The Java nested type DrmSession$DrmSessionException appears here as the single managed
		/// name DrmSessionDrmSessionException. The JNI signature keeps the $ form, so it must not
		/// be changed to match the managed name.
		/// </summary>
		global::Com.Google.Android.Exoplayer2.Drm.DrmSessionDrmSessionException Error {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='getError' and count(parameter)=0]"
			[Register ("getError", "()Lcom/google/android/exoplayer2/drm/DrmSession$DrmSessionException;", "GetGetErrorHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		/// <summary>
		/// The value is a Java.Util.UUID, not a System.Guid. Comparing it with a managed Guid needs
		/// an explicit conversion.
		/// </summary>
		global::Java.Util.UUID SchemeUuid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='getSchemeUuid' and count(parameter)=0]"
			[Register ("getSchemeUuid", "()Ljava/util/UUID;", "GetGetSchemeUuidHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		/// <summary>
		/// The JNI return type "()I" is passed through as a plain int with no enum mapping. Callers
		/// must compare the raw integer values.
		/// </summary>
		int State {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='getState' and count(parameter)=0]"
			[Register ("getState", "()I", "GetGetStateHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='acquire' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionEventListener.EventDispatcher']]"
		[Register ("acquire", "(Lcom/google/android/exoplayer2/drm/DrmSessionEventListener$EventDispatcher;)V", "GetAcquire_Lcom_google_android_exoplayer2_drm_DrmSessionEventListener_EventDispatcher_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")]
		void Acquire (global::Com.Google.Android.Exoplayer2.Drm.DrmSessionEventListenerEventDispatcher p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='getOfflineLicenseKeySetId' and count(parameter)=0]"
		[Register ("getOfflineLicenseKeySetId", "()[B", "GetGetOfflineLicenseKeySetIdHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")]
		byte[] GetOfflineLicenseKeySetId ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='queryKeyStatus' and count(parameter)=0]"
		[Register ("queryKeyStatus", "()Ljava/util/Map;", "GetQueryKeyStatusHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")]
		global::System.Collections.Generic.IDictionary<string, string> QueryKeyStatus ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='release' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionEventListener.EventDispatcher']]"
		[Register ("release", "(Lcom/google/android/exoplayer2/drm/DrmSessionEventListener$EventDispatcher;)V", "GetRelease_Lcom_google_android_exoplayer2_drm_DrmSessionEventListener_EventDispatcher_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")]
		void Release (global::Com.Google.Android.Exoplayer2.Drm.DrmSessionEventListenerEventDispatcher p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='DrmSession']/method[@name='requiresSecureDecoder' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("requiresSecureDecoder", "(Ljava/lang/String;)Z", "GetRequiresSecureDecoder_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, Dordenor.Player.Native.Droid.Core")]
		bool RequiresSecureDecoder (string p0);

	}
}
