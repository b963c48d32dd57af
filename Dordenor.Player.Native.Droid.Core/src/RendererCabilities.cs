using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2 {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RendererCapabilities']"
    [Register("com/google/android/exoplayer2/RendererCapabilities", "", "Com.Google.Android.Exoplayer2.IRendererCapabilitiesInvoker")]
    public interface IRendererCapabilities : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RendererCapabilities']/method[@name='getName' and count(parameter)=0]"
        string Name { [Register("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Google.Android.Exoplayer2.IRendererCapabilitiesInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RendererCapabilities']/method[@name='getTrackType' and count(parameter)=0]"
        int TrackType { [Register("getTrackType", "()I", "GetGetTrackTypeHandler:Com.Google.Android.Exoplayer2.IRendererCapabilitiesInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RendererCapabilities']/method[@name='supportsFormat' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.Format']]"
        [Register("supportsFormat", "(Lcom/google/android/exoplayer2/Format;)I", "GetSupportsFormat_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.IRendererCapabilitiesInvoker, Dordenor.Player.Native.Droid.Core")]
        int SupportsFormat(global::Com.Google.Android.Exoplayer2.Format p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RendererCapabilities']/method[@name='supportsMixedMimeTypeAdaptation' and count(parameter)=0]"
        [Register("supportsMixedMimeTypeAdaptation", "()I", "GetSupportsMixedMimeTypeAdaptationHandler:Com.Google.Android.Exoplayer2.IRendererCapabilitiesInvoker, Dordenor.Player.Native.Droid.Core")]
        int SupportsMixedMimeTypeAdaptation();
    }
}
