/*
 * Binds the Java SequenceableLoader type from ExoPlayer for C#. ContinueLoading takes a long and
 * returns a bool, and ReevaluateBuffer takes a long and returns nothing. Three getters expose two
 * long positions and a loading flag. IMediaPeriod extends this interface and declares all five
 * members again with the same Java names and descriptors. ISequenceableLoaderCallback's
 * OnContinueLoadingRequested receives a loader back only as a plain Java object.
 */
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader']"
[Register ("com/google/android/exoplayer2/source/SequenceableLoader", "", "Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker")]
	public partial interface ISequenceableLoader : IJavaObject {


		/// <summary>
		/// This is a ()J getter. IMediaPeriod hides it with its own registration of the same Java
		/// method, so any change here needs a matching change there.
		/// </summary>
		long BufferedPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This is a ()Z getter bound to isLoading, mirrored by IMediaPeriod.IsLoading.
		/// </summary>
		bool IsLoading {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader']/method[@name='isLoading' and count(parameter)=0]"
			[Register ("isLoading", "()Z", "GetIsLoadingHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This is a ()J getter bound to getNextLoadPositionUs. Like BufferedPositionUs, it maps a
		/// 64-bit Java long to a 64-bit C# long, so no value is narrowed across the boundary.
		/// </summary>
		long NextLoadPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader']/method[@name='getNextLoadPositionUs' and count(parameter)=0]"
			[Register ("getNextLoadPositionUs", "()J", "GetGetNextLoadPositionUsHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader']/method[@name='continueLoading' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("continueLoading", "(J)Z", "GetContinueLoading_JHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
		bool ContinueLoading (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader']/method[@name='reevaluateBuffer' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("reevaluateBuffer", "(J)V", "GetReevaluateBuffer_JHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
		void ReevaluateBuffer (long p0);

	}
}
