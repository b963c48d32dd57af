/*
 * Binds the Java MediaChunkIterator type from ExoPlayer for C#, so managed code can walk a series
 * of media chunks and, at each step, read the current chunk's start and end times and the DataSpec
 * that locates it. Next moves the iterator and returns a bool, IsEnded reports a bool, and Reset
 * returns nothing. Each member's Register attribute ties it to a Java method name and a JNI
 * descriptor. The Invoker type named on the interface is what wraps a Java object that implements
 * this interface.
 */
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Chunk {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']"
[Register ("com/google/android/exoplayer2/source/chunk/MediaChunkIterator", "", "Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker")]
	public partial interface IMediaChunkIterator : IJavaObject {


		/// <summary>
		/// This property is read-only because only a getter is registered. It is bound to
		/// getChunkEndTimeUs with the descriptor ()J, so the Java method takes no arguments and
		/// returns a 64-bit long that maps directly onto the C# long.
		/// </summary>
		long ChunkEndTimeUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']/method[@name='getChunkEndTimeUs' and count(parameter)=0]"
			[Register ("getChunkEndTimeUs", "()J", "GetGetChunkEndTimeUsHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This pairs with ChunkEndTimeUs and has the same ()J shape, bound to getChunkStartTimeUs.
		/// </summary>
		long ChunkStartTimeUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']/method[@name='getChunkStartTimeUs' and count(parameter)=0]"
			[Register ("getChunkStartTimeUs", "()J", "GetGetChunkStartTimeUsHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// The descriptor ends in an L...; object type instead of a primitive code, so the getter
		/// returns a Java object reference, surfaced as the bound DataSpec class.
		/// </summary>
		global::Com.Google.Android.Exoplayer2.Upstream.DataSpec DataSpec {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']/method[@name='getDataSpec' and count(parameter)=0]"
			[Register ("getDataSpec", "()Lcom/google/android/exoplayer2/upstream/DataSpec;", "GetGetDataSpecHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This is bound to isEnded. The Z in ()Z is the JNI code for a Java boolean, which maps to
		/// C# bool.
		/// </summary>
		bool IsEnded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']/method[@name='isEnded' and count(parameter)=0]"
			[Register ("isEnded", "()Z", "GetIsEndedHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']/method[@name='next' and count(parameter)=0]"
		[Register ("next", "()Z", "GetNextHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker, Dordenor.Player.Native.Droid.Core")]
		bool Next ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.chunk']/interface[@name='MediaChunkIterator']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIteratorInvoker, Dordenor.Player.Native.Droid.Core")]
		void Reset ();

	}
}
