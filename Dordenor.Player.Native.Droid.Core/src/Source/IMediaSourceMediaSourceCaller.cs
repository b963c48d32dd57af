using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource.MediaSourceCaller']"
[Register ("com/google/android/exoplayer2/source/MediaSource$MediaSourceCaller", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceMediaSourceCallerInvoker")]
public partial interface IMediaSourceMediaSourceCaller : IJavaObject {

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource.MediaSourceCaller']/method[@name='onSourceInfoRefreshed' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource'] and parameter[2][@type='com.google.android.exoplayer2.Timeline']]"
	[Register ("onSourceInfoRefreshed", "(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/Timeline;)V", "GetOnSourceInfoRefreshed_Lcom_google_android_exoplayer2_source_MediaSource_Lcom_google_android_exoplayer2_Timeline_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceMediaSourceCallerInvoker, Dordenor.Player.Native.Droid.Core")]
	void OnSourceInfoRefreshed (global::Com.Google.Android.Exoplayer2.Source.IMediaSource p0, global::Com.Google.Android.Exoplayer2.Timeline p1);

}
}
