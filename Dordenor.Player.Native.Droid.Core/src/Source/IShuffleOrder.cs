/*
 * Binds the Java ShuffleOrder type from ExoPlayer for C#: an ordering over int indices. Reading
 * goes through FirstIndex and LastIndex, and GetNextIndex and GetPreviousIndex each take one index
 * and return another. CloneAndInsert, CloneAndRemove and CloneAndClear return an IShuffleOrder
 * rather than void. Keep the object they return, because that returned object is where the result
 * of the call lives.
 */
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']"
[Register ("com/google/android/exoplayer2/source/ShuffleOrder", "", "Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker")]
	public partial interface IShuffleOrder : IJavaObject {


		int FirstIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='getFirstIndex' and count(parameter)=0]"
			[Register ("getFirstIndex", "()I", "GetGetFirstIndexHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		int LastIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='getLastIndex' and count(parameter)=0]"
			[Register ("getLastIndex", "()I", "GetGetLastIndexHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}


		/// <summary>
		/// This is bound to getLength. CloneAndInsert and CloneAndRemove below each take two ints,
		/// shown as (II) in their descriptors, and return a ShuffleOrder. GetNextIndex and
		/// GetPreviousIndex take one int and return one, shown as (I)I. So every index and count
		/// that crosses the boundary here is a plain 32-bit int.
		/// </summary>
		int Length {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='getLength' and count(parameter)=0]"
			[Register ("getLength", "()I", "GetGetLengthHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='cloneAndClear' and count(parameter)=0]"
		[Register ("cloneAndClear", "()Lcom/google/android/exoplayer2/source/ShuffleOrder;", "GetCloneAndClearHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IShuffleOrder CloneAndClear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='cloneAndInsert' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("cloneAndInsert", "(II)Lcom/google/android/exoplayer2/source/ShuffleOrder;", "GetCloneAndInsert_IIHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IShuffleOrder CloneAndInsert (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='cloneAndRemove' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("cloneAndRemove", "(II)Lcom/google/android/exoplayer2/source/ShuffleOrder;", "GetCloneAndRemove_IIHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IShuffleOrder CloneAndRemove (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='getNextIndex' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getNextIndex", "(I)I", "GetGetNextIndex_IHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
		int GetNextIndex (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='ShuffleOrder']/method[@name='getPreviousIndex' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getPreviousIndex", "(I)I", "GetGetPreviousIndex_IHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, Dordenor.Player.Native.Droid.Core")]
		int GetPreviousIndex (int p0);

	}
}
