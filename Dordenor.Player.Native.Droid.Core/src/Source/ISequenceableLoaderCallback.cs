using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader.Callback']"
[Register ("com/google/android/exoplayer2/source/SequenceableLoader$Callback", "", "Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderCallbackInvoker")]
[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.source.SequenceableLoader"})]
public partial interface ISequenceableLoaderCallback : IJavaObject {

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='SequenceableLoader.Callback']/method[@name='onContinueLoadingRequested' and count(parameter)=1 and parameter[1][@type='T']]"
	[Register ("onContinueLoadingRequested", "(Lcom/google/android/exoplayer2/source/SequenceableLoader;)V", "GetOnContinueLoadingRequested_Lcom_google_android_exoplayer2_source_SequenceableLoader_Handler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderCallbackInvoker, Dordenor.Player.Native.Droid.Core")]
	void OnContinueLoadingRequested (global::Java.Lang.Object p0);

}
}
