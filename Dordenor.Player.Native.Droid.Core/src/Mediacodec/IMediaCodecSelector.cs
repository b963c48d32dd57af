/*
 * Exposes the Java MediaCodecSelector interface, whose single method is routed through
 * IMediaCodecSelectorInvoker.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecSelector']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/mediacodec/MediaCodecSelector", "", "Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecSelectorInvoker")]
	public interface IMediaCodecSelector : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// Takes a Java String and two Java booleans, per the signature "(Ljava/lang/String;ZZ)".
		/// The returned java.util.List is marshalled as an IList of MediaCodecInfo.
		/// </summary>
		[Register ("getDecoderInfos", "(Ljava/lang/String;ZZ)Ljava/util/List;", "GetGetDecoderInfos_Ljava_lang_String_ZZHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecSelectorInvoker, Dordenor.Player.Native.Droid.Core")]
		global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Mediacodec.MediaCodecInfo> GetDecoderInfos (string p0, bool p1, bool p2);

	}
}
