using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter.Factory']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/mediacodec/MediaCodecAdapter$Factory", "", "Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterFactoryInvoker")]
	public interface IMediaCodecAdapterFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter.Factory']/method[@name='createAdapter' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.mediacodec.MediaCodecAdapter.Configuration']]"
		[Register ("createAdapter", "(Lcom/google/android/exoplayer2/mediacodec/MediaCodecAdapter$Configuration;)Lcom/google/android/exoplayer2/mediacodec/MediaCodecAdapter;", "GetCreateAdapter_Lcom_google_android_exoplayer2_mediacodec_MediaCodecAdapter_Configuration_Handler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapter CreateAdapter (global::Com.Google.Android.Exoplayer2.Mediacodec.MediaCodecAdapterConfiguration p0);

	}
}
