/*
 * Binds the Java MediaPeriod type from ExoPlayer for C#. Prepare takes an IMediaPeriodCallback
 * whose OnPrepared receives an IMediaPeriod. The period then exposes TrackGroups, takes track
 * selections and seek requests, and reports its load and buffer positions. Because it extends
 * ISequenceableLoader, that interface's loading members are declared again here with the same Java
 * names and JNI signatures, but their handlers sit on IMediaPeriodInvoker. SelectTracks shows how
 * arrays map: its descriptor reads as an object array, a boolean array, an object array and a
 * boolean array, then a long, and it returns a long.
 */
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']"
[Register ("com/google/android/exoplayer2/source/MediaPeriod", "", "Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker")]
	public partial interface IMediaPeriod : global::Com.Google.Android.Exoplayer2.Source.ISequenceableLoader {


		/// <summary>
		/// This redeclares ISequenceableLoader.BufferedPositionUs without the new modifier, so the
		/// C# compiler treats it as hiding the base member. A class that implements it implicitly
		/// with one public property satisfies both interfaces. A class using explicit
		/// implementation must supply both IMediaPeriod.BufferedPositionUs and
		/// ISequenceableLoader.BufferedPositionUs, or the build fails. Both registrations name the
		/// same Java method, getBufferedPositionUs with ()J.
		/// </summary>
		long BufferedPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This hides ISequenceableLoader.IsLoading in the same way. A call through an IMediaPeriod
		/// reference binds to this declaration, and a call through an ISequenceableLoader reference
		/// binds to the base one.
		/// </summary>
		bool IsLoading {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='isLoading' and count(parameter)=0]"
			[Register ("isLoading", "()Z", "GetIsLoadingHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This is also redeclared from ISequenceableLoader. The same hiding applies to the
		/// ContinueLoading and ReevaluateBuffer methods below, whose (J)Z and (J)V descriptors
		/// match the base ones exactly. When you edit either interface, keep the Register strings
		/// of both in step, because each side names its own handler type.
		/// </summary>
		long NextLoadPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='getNextLoadPositionUs' and count(parameter)=0]"
			[Register ("getNextLoadPositionUs", "()J", "GetGetNextLoadPositionUsHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This is the only property here that is not inherited. It is bound to getTrackGroups and
		/// returns the bound TrackGroupArray. Its descriptor ends in an object type rather than a
		/// primitive code such as J or Z, so the result arrives as a Java object reference, not a
		/// copied value.
		/// </summary>
		global::Com.Google.Android.Exoplayer2.Source.TrackGroupArray TrackGroups {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='getTrackGroups' and count(parameter)=0]"
			[Register ("getTrackGroups", "()Lcom/google/android/exoplayer2/source/TrackGroupArray;", "GetGetTrackGroupsHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='continueLoading' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("continueLoading", "(J)Z", "GetContinueLoading_JHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		bool ContinueLoading (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='discardBuffer' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[Register ("discardBuffer", "(JZ)V", "GetDiscardBuffer_JZHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		void DiscardBuffer (long p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='getAdjustedSeekPositionUs' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.google.android.exoplayer2.SeekParameters']]"
		[Register ("getAdjustedSeekPositionUs", "(JLcom/google/android/exoplayer2/SeekParameters;)J", "GetGetAdjustedSeekPositionUs_JLcom_google_android_exoplayer2_SeekParameters_Handler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		long GetAdjustedSeekPositionUs (long p0, global::Com.Google.Android.Exoplayer2.SeekParameters p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='maybeThrowPrepareError' and count(parameter)=0]"
		[Register ("maybeThrowPrepareError", "()V", "GetMaybeThrowPrepareErrorHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		void MaybeThrowPrepareError ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='prepare' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.source.MediaPeriod.Callback'] and parameter[2][@type='long']]"
		[Register ("prepare", "(Lcom/google/android/exoplayer2/source/MediaPeriod$Callback;J)V", "GetPrepare_Lcom_google_android_exoplayer2_source_MediaPeriod_Callback_JHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		void Prepare (global::Com.Google.Android.Exoplayer2.Source.IMediaPeriodCallback p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='readDiscontinuity' and count(parameter)=0]"
		[Register ("readDiscontinuity", "()J", "GetReadDiscontinuityHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		long ReadDiscontinuity ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='reevaluateBuffer' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("reevaluateBuffer", "(J)V", "GetReevaluateBuffer_JHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		void ReevaluateBuffer (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='seekToUs' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("seekToUs", "(J)J", "GetSeekToUs_JHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		long SeekToUs (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaPeriod']/method[@name='selectTracks' and count(parameter)=5 and parameter[1][@type='com.google.android.exoplayer2.trackselection.ExoTrackSelection[]'] and parameter[2][@type='boolean[]'] and parameter[3][@type='com.google.android.exoplayer2.source.SampleStream[]'] and parameter[4][@type='boolean[]'] and parameter[5][@type='long']]"
		[Register ("selectTracks", "([Lcom/google/android/exoplayer2/trackselection/ExoTrackSelection;[Z[Lcom/google/android/exoplayer2/source/SampleStream;[ZJ)J", "GetSelectTracks_arrayLcom_google_android_exoplayer2_trackselection_ExoTrackSelection_arrayZarrayLcom_google_android_exoplayer2_source_SampleStream_arrayZJHandler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker, Dordenor.Player.Native.Droid.Core")]
		long SelectTracks (global::Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelection[] p0, bool[] p1, global::Com.Google.Android.Exoplayer2.Source.ISampleStream[] p2, bool[] p3, long p4);

	}
}
