/*
 * Binds the Java SampleStream type from ExoPlayer for C#. IsReady reports a bool. ReadData takes a
 * FormatHolder, a DecoderInputBuffer and an int, and returns an int. SkipData takes a long and
 * returns an int. MaybeThrowError returns nothing, so it can report a problem only by throwing.
 * Arrays of ISampleStream are what IMediaPeriod.SelectTracks takes, with a matching boolean array
 * beside them.
 */
using System.Text;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SampleStream']"
[Register ("com/google/android/exoplayer2/source/SampleStream", "", "Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker")]
	public partial interface ISampleStream : IJavaObject {


		/// <summary>
		/// This is the only property; the other three members are methods. It is a read-only getter
		/// bound to isReady with ()Z, so a Java boolean arrives as a C# bool.
		/// </summary>
		bool IsReady {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SampleStream']/method[@name='isReady' and count(parameter)=0]"
			[Register ("isReady", "()Z", "GetIsReadyHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SampleStream']/method[@name='maybeThrowError' and count(parameter)=0]"
		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, Dordenor.Player.Native.Droid.Core")]
		void MaybeThrowError ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SampleStream']/method[@name='readData' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer2.FormatHolder'] and parameter[2][@type='com.google.android.exoplayer2.decoder.DecoderInputBuffer'] and parameter[3][@type='int']]"
		[Register ("readData", "(Lcom/google/android/exoplayer2/FormatHolder;Lcom/google/android/exoplayer2/decoder/DecoderInputBuffer;I)I", "GetReadData_Lcom_google_android_exoplayer2_FormatHolder_Lcom_google_android_exoplayer2_decoder_DecoderInputBuffer_IHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, Dordenor.Player.Native.Droid.Core")]
		int ReadData (global::Com.Google.Android.Exoplayer2.FormatHolder p0, global::Com.Google.Android.Exoplayer2.Decoder.DecoderInputBuffer p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SampleStream']/method[@name='skipData' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("skipData", "(J)I", "GetSkipData_JHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, Dordenor.Player.Native.Droid.Core")]
		int SkipData (long p0);

	}
}
