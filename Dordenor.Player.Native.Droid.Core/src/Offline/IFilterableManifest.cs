using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Offline
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.offline']/interface[@name='FilterableManifest']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/offline/FilterableManifest", "", "Com.Google.Android.Exoplayer2.Offline.IFilterableManifestInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T"})]
	public interface IFilterableManifest : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.offline']/interface[@name='FilterableManifest']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("copy", "(Ljava/util/List;)Ljava/lang/Object;", "GetCopy_Ljava_util_List_Handler:Com.Google.Android.Exoplayer2.Offline.IFilterableManifestInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Java.Lang.Object Copy (global::System.Collections.Generic.IList<StreamKey> p0);

	}
}
