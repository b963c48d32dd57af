/*
 * Lets C# code call a Java Allocator, and lets a managed class implement one that Java can call
 * back. Each member's Register attribute gives the Java method name, its JNI signature and a
 * connector that names a handler on IAllocatorInvoker. When a Java object with no managed peer
 * comes back through this interface, the runtime wraps it in that Invoker. Release has two
 * overloads, told apart only by their JNI signatures: one takes a single Allocation and the other
 * takes an Allocation array.
 */
namespace Com.Google.Android.Exoplayer2.Upstream {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/Allocator", "", "Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker")]
	public partial interface IAllocator : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='allocate' and count(parameter)=0]"
		[global::Android.Runtime.Register ("allocate", "()Lcom/google/android/exoplayer2/upstream/Allocation;", "GetAllocateHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Upstream.Allocation Allocate ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='release' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.Allocation']]"
		[global::Android.Runtime.Register ("release", "(Lcom/google/android/exoplayer2/upstream/Allocation;)V", "GetRelease_Lcom_google_android_exoplayer2_upstream_Allocation_Handler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, Dordenor.Player.Native.Droid.Core")]
		void Release (global::Com.Google.Android.Exoplayer2.Upstream.Allocation p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='release' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.Allocation[]']]"
		[global::Android.Runtime.Register ("release", "([Lcom/google/android/exoplayer2/upstream/Allocation;)V", "GetRelease_arrayLcom_google_android_exoplayer2_upstream_Allocation_Handler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, Dordenor.Player.Native.Droid.Core")]
		void Release (global::Com.Google.Android.Exoplayer2.Upstream.Allocation[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='trim' and count(parameter)=0]"
		[global::Android.Runtime.Register ("trim", "()V", "GetTrimHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, Dordenor.Player.Native.Droid.Core")]
		void Trim ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='getIndividualAllocationLength' and count(parameter)=0]"
		int IndividualAllocationLength {
			// The Java getter getIndividualAllocationLength shows up here as a read-only C#
			// property. The Register attribute sits on the get accessor rather than on the
			// property, because the accessor is the method that gets bound to Java. The signature
			// "()I" means no arguments and a Java int result, which maps to the 32-bit C# int.
			[global::Android.Runtime.Register ("getIndividualAllocationLength", "()I", "GetGetIndividualAllocationLengthHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='getTotalBytesAllocated' and count(parameter)=0]"
		int TotalBytesAllocated {
			// This getter follows the same pattern as IndividualAllocationLength. The value that
			// crosses JNI is a 32-bit Java int. The signature string "()I" and the C# int type
			// must change together; otherwise the runtime cannot find the Java method when the
			// property is read.
			[global::Android.Runtime.Register ("getTotalBytesAllocated", "()I", "GetGetTotalBytesAllocatedHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

	}
}
