/*
 * Exposes the Java MediaCodecAdapter interface as IMediaCodecAdapter, with each member routed
 * through the named handler on IMediaCodecAdapterInvoker. The members follow the index-based
 * buffer cycle of Android's MediaCodec. DequeueInputBufferIndex yields an index that
 * GetInputBuffer and QueueInputBuffer (or QueueSecureInputBuffer with a CryptoInfo) take as their
 * first argument. On the output side, DequeueOutputBufferIndex fills a MediaCodec.BufferInfo and
 * yields an index for GetOutputBuffer and ReleaseOutputBuffer. The two ReleaseOutputBuffer
 * overloads share the Java name releaseOutputBuffer and differ only by JNI signature, (IZ)V for a
 * boolean and (IJ)V for a long. Each overload therefore keeps its own handler, and both must be
 * kept when the interface is edited.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/mediacodec/MediaCodecAdapter", "", "Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker")]
	public interface IMediaCodecAdapter : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// Getter-only property mapped to getInputSurface, with JNI return type
		/// android/view/Surface, exposed as Android.Views.Surface. It is read-only here. The output
		/// surface is instead set through SetOutputSurface, a separate method with no matching
		/// getter.
		/// </summary>
		global::Android.Views.Surface InputSurface {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='getInputSurface' and count(parameter)=0]"
			[Register ("getInputSurface", "()Landroid/view/Surface;", "GetGetInputSurfaceHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		/// <summary>
		/// Getter-only property mapped to getOutputFormat, returning android.media.MediaFormat.
		/// Both this and InputSurface are declared as properties because their Java names start
		/// with get and take no parameters. Changing one to a method would still require keeping
		/// the Register name and the "()Landroid/media/MediaFormat;" signature.
		/// </summary>
		global::Android.Media.MediaFormat OutputFormat {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='getOutputFormat' and count(parameter)=0]"
			[Register ("getOutputFormat", "()Landroid/media/MediaFormat;", "GetGetOutputFormatHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='dequeueInputBufferIndex' and count(parameter)=0]"
		[Register ("dequeueInputBufferIndex", "()I", "GetDequeueInputBufferIndexHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		int DequeueInputBufferIndex ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='dequeueOutputBufferIndex' and count(parameter)=1 and parameter[1][@type='android.media.MediaCodec.BufferInfo']]"
		[Register ("dequeueOutputBufferIndex", "(Landroid/media/MediaCodec$BufferInfo;)I", "GetDequeueOutputBufferIndex_Landroid_media_MediaCodec_BufferInfo_Handler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		int DequeueOutputBufferIndex (global::Android.Media.MediaCodec.BufferInfo p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='flush' and count(parameter)=0]"
		[Register ("flush", "()V", "GetFlushHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void Flush ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='getInputBuffer' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getInputBuffer", "(I)Ljava/nio/ByteBuffer;", "GetGetInputBuffer_IHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Java.Nio.ByteBuffer GetInputBuffer (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='getOutputBuffer' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getOutputBuffer", "(I)Ljava/nio/ByteBuffer;", "GetGetOutputBuffer_IHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Java.Nio.ByteBuffer GetOutputBuffer (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='needsReconfiguration' and count(parameter)=0]"
		[Register ("needsReconfiguration", "()Z", "GetNeedsReconfigurationHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		bool NeedsReconfiguration ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='queueInputBuffer' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='long'] and parameter[5][@type='int']]"
		[Register ("queueInputBuffer", "(IIIJI)V", "GetQueueInputBuffer_IIIJIHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void QueueInputBuffer (int p0, int p1, int p2, long p3, int p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='queueSecureInputBuffer' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='com.google.android.exoplayer2.decoder.CryptoInfo'] and parameter[4][@type='long'] and parameter[5][@type='int']]"
		[Register ("queueSecureInputBuffer", "(IILcom/google/android/exoplayer2/decoder/CryptoInfo;JI)V", "GetQueueSecureInputBuffer_IILcom_google_android_exoplayer2_decoder_CryptoInfo_JIHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void QueueSecureInputBuffer (int p0, int p1, global::Com.Google.Android.Exoplayer2.Decoder.CryptoInfo p2, long p3, int p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void Release ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='releaseOutputBuffer' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("releaseOutputBuffer", "(IZ)V", "GetReleaseOutputBuffer_IZHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void ReleaseOutputBuffer (int p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='releaseOutputBuffer' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("releaseOutputBuffer", "(IJ)V", "GetReleaseOutputBuffer_IJHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void ReleaseOutputBuffer (int p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='setOnFrameRenderedListener' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.mediacodec.MediaCodecAdapter.OnFrameRenderedListener'] and parameter[2][@type='android.os.Handler']]"
		[Register ("setOnFrameRenderedListener", "(Lcom/google/android/exoplayer2/mediacodec/MediaCodecAdapter$OnFrameRenderedListener;Landroid/os/Handler;)V", "GetSetOnFrameRenderedListener_Lcom_google_android_exoplayer2_mediacodec_MediaCodecAdapter_OnFrameRenderedListener_Landroid_os_Handler_Handler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetOnFrameRenderedListener (global::Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterOnFrameRenderedListener p0, global::Android.OS.Handler p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='setOutputSurface' and count(parameter)=1 and parameter[1][@type='android.view.Surface']]"
		[Register ("setOutputSurface", "(Landroid/view/Surface;)V", "GetSetOutputSurface_Landroid_view_Surface_Handler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetOutputSurface (global::Android.Views.Surface p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='setParameters' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("setParameters", "(Landroid/os/Bundle;)V", "GetSetParameters_Landroid_os_Bundle_Handler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetParameters (global::Android.OS.Bundle p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='setVideoScalingMode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setVideoScalingMode", "(I)V", "GetSetVideoScalingMode_IHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetVideoScalingMode (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.mediacodec']/interface[@name='MediaCodecAdapter']/method[@name='signalEndOfInputStream' and count(parameter)=0]"
		[Register ("signalEndOfInputStream", "()V", "GetSignalEndOfInputStreamHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecAdapterInvoker, Dordenor.Player.Native.Droid.Core")]
		void SignalEndOfInputStream ();

	}
}
