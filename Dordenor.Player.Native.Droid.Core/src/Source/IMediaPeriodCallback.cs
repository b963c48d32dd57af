using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod.Callback']"
[Register ("com/google/android/exoplayer2/source/MediaPeriod$Callback", "", "Com.Google.Android.Exoplayer2.Source.IMediaPeriodCallbackInvoker")]
public partial interface IMediaPeriodCallback : global::Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderCallback {

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod.Callback']/method[@name='onPrepared' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.MediaPeriod']]"
	[Register ("onPrepared", "(Lcom/google/android/exoplayer2/source/MediaPeriod;)V", "GetOnPrepared_Lcom_google_android_exoplayer2_source_MediaPeriod_Handler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodCallbackInvoker, Dordenor.Player.Native.Droid.Core")]
	void OnPrepared (global::Com.Google.Android.Exoplayer2.Source.IMediaPeriod p0);

}
}
