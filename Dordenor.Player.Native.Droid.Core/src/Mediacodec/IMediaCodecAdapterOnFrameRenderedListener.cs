using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter.OnFrameRenderedListener']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/mediacodec/MediaCodecAdapter$OnFrameRenderedListener", "", "Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterOnFrameRenderedListenerInvoker")]
	public interface IMediaCodecAdapterOnFrameRenderedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter.OnFrameRenderedListener']/method[@name='onFrameRendered' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer2.mediacodec.MediaCodecAdapter'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("onFrameRendered", "(Lcom/google/android/exoplayer2/mediacodec/MediaCodecAdapter;JJ)V", "GetOnFrameRendered_Lcom_google_android_exoplayer2_mediacodec_MediaCodecAdapter_JJHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterOnFrameRenderedListenerInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnFrameRendered (global::Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapter p0, long p1, long p2);

	}
}
