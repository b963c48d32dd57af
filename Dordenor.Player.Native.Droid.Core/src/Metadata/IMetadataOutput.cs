using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Metadata
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.metadata']/interface[@name='MetadataOutput']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/metadata/MetadataOutput", "", "Com.Google.Android.Exoplayer2.Metadata.IMetadataOutputInvoker")]
	public interface IMetadataOutput : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.metadata']/interface[@name='MetadataOutput']/method[@name='onMetadata' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.metadata.Metadata']]"
		[Register ("onMetadata", "(Lcom/google/android/exoplayer2/metadata/Metadata;)V", "GetOnMetadata_Lcom_google_android_exoplayer2_metadata_Metadata_Handler:Com.Google.Android.Exoplayer2.Metadata.IMetadataOutputInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnMetadata (global::Com.Google.Android.Exoplayer2.Metadata.Metadata p0);

	}
}
