/*
 * Lets C# code use the Java BandwidthMeter interface. Listeners are added with AddEventListener,
 * which takes an Android Handler along with an IBandwidthMeterEventListener, and removed with
 * RemoveEventListener, which takes only the listener. In JNI signatures the nested listener type
 * is written in Java's $ form, BandwidthMeter$EventListener, while C# flattens it to
 * IBandwidthMeterEventListener.
 */
namespace Com.Google.Android.Exoplayer2.Upstream {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/BandwidthMeter", "", "Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker")]
	public partial interface IBandwidthMeter : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter']/method[@name='addEventListener' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='com.google.android.exoplayer2.upstream.BandwidthMeter.EventListener']]"
		[global::Android.Runtime.Register ("addEventListener", "(Landroid/os/Handler;Lcom/google/android/exoplayer2/upstream/BandwidthMeter$EventListener;)V", "GetAddEventListener_Landroid_os_Handler_Lcom_google_android_exoplayer2_upstream_BandwidthMeter_EventListener_Handler:Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker, Dordenor.Player.Native.Droid.Core")]
		void AddEventListener (global::Android.OS.Handler p0, global::Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterEventListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter']/method[@name='getBitrateEstimate' and count(parameter)=0]"
		long BitrateEstimate {
			[global::Android.Runtime.Register ("getBitrateEstimate", "()J", "GetGetBitrateEstimateHandler:Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter']/method[@name='getTransferListener' and count(parameter)=0]"
		global::Com.Google.Android.Exoplayer2.Upstream.ITransferListener TransferListener {
			// The result is a reference type, which the JNI signature writes as L followed by the
			// class path with slashes in place of dots and a closing semicolon. The C# property
			// type is the bound ITransferListener interface, so a Java object with no managed peer
			// comes back wrapped in ITransferListenerInvoker.
			[global::Android.Runtime.Register ("getTransferListener", "()Lcom/google/android/exoplayer2/upstream/TransferListener;", "GetGetTransferListenerHandler:Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter']/method[@name='removeEventListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.BandwidthMeter.EventListener']]"
		[global::Android.Runtime.Register ("removeEventListener", "(Lcom/google/android/exoplayer2/upstream/BandwidthMeter$EventListener;)V", "GetRemoveEventListener_Lcom_google_android_exoplayer2_upstream_BandwidthMeter_EventListener_Handler:Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker, Dordenor.Player.Native.Droid.Core")]
		void RemoveEventListener (global::Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterEventListener p0);
	}
}
