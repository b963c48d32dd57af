using System;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Util;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2 {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']"
    [Register("com/google/android/exoplayer2/Renderer", "", "Com.Google.Android.Exoplayer2.IRendererInvoker")]
    public interface IRenderer : global::Com.Google.Android.Exoplayer2.PlayerMessage.ITarget, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='disable' and count(parameter)=0]"
        [Register("disable", "()V", "GetDisableHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void Disable();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='enable' and count(parameter)=8 and parameter[1][@type='com.google.android.exoplayer2.RendererConfiguration'] and parameter[2][@type='com.google.android.exoplayer2.Format[]'] and parameter[3][@type='com.google.android.exoplayer2.source.SampleStream'] and parameter[4][@type='long'] and parameter[5][@type='boolean'] and parameter[6][@type='boolean'] and parameter[7][@type='long'] and parameter[8][@type='long']]"
        [Register("enable", "(Lcom/google/android/exoplayer2/RendererConfiguration;[Lcom/google/android/exoplayer2/Format;Lcom/google/android/exoplayer2/source/SampleStream;JZZJJ)V", "GetEnable_Lcom_google_android_exoplayer2_RendererConfiguration_arrayLcom_google_android_exoplayer2_Format_Lcom_google_android_exoplayer2_source_SampleStream_JZZJJHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void Enable(global::Com.Google.Android.Exoplayer2.RendererConfiguration p0, global::Com.Google.Android.Exoplayer2.Format[] p1, global::Com.Google.Android.Exoplayer2.Source.ISampleStream p2, long p3, bool p4, bool p5, long p6, long p7);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='getCapabilities' and count(parameter)=0]"
        global::Com.Google.Android.Exoplayer2.IRendererCapabilities Capabilities { [Register("getCapabilities", "()Lcom/google/android/exoplayer2/RendererCapabilities;", "GetGetCapabilitiesHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='getMediaClock' and count(parameter)=0]"
        global::Com.Google.Android.Exoplayer2.Util.IMediaClock MediaClock { [Register("getMediaClock", "()Lcom/google/android/exoplayer2/util/MediaClock;", "GetGetMediaClockHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='getReadingPositionUs' and count(parameter)=0]"
        long ReadingPositionUs { [Register("getReadingPositionUs", "()J", "GetGetReadingPositionUsHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='getState' and count(parameter)=0]"
        int State { [Register("getState", "()I", "GetGetStateHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='getStream' and count(parameter)=0]"
        global::Com.Google.Android.Exoplayer2.Source.ISampleStream Stream { [Register("getStream", "()Lcom/google/android/exoplayer2/source/SampleStream;", "GetGetStreamHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='getTrackType' and count(parameter)=0]"
        int TrackType { [Register("getTrackType", "()I", "GetGetTrackTypeHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='hasReadStreamToEnd' and count(parameter)=0]"
        bool HasReadStreamToEnd { [Register("hasReadStreamToEnd", "()Z", "GetHasReadStreamToEndHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='isCurrentStreamFinal' and count(parameter)=0]"
        bool IsCurrentStreamFinal { [Register("isCurrentStreamFinal", "()Z", "GetIsCurrentStreamFinalHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='isEnded' and count(parameter)=0]"
        bool IsEnded { [Register("isEnded", "()Z", "GetIsEndedHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='isReady' and count(parameter)=0]"
        bool IsReady { [Register("isReady", "()Z", "GetIsReadyHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='maybeThrowStreamError' and count(parameter)=0]"
        [Register("maybeThrowStreamError", "()V", "GetMaybeThrowStreamErrorHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void MaybeThrowStreamError();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='render' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
        [Register("render", "(JJ)V", "GetRender_JJHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void Render(long p0, long p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='replaceStream' and count(parameter)=4 and parameter[1][@type='com.google.android.exoplayer2.Format[]'] and parameter[2][@type='com.google.android.exoplayer2.source.SampleStream'] and parameter[3][@type='long'] and parameter[4][@type='long']]"
        [Register("replaceStream", "([Lcom/google/android/exoplayer2/Format;Lcom/google/android/exoplayer2/source/SampleStream;JJ)V", "GetReplaceStream_arrayLcom_google_android_exoplayer2_Format_Lcom_google_android_exoplayer2_source_SampleStream_JJHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void ReplaceStream(global::Com.Google.Android.Exoplayer2.Format[] p0, global::Com.Google.Android.Exoplayer2.Source.ISampleStream p1, long p2, long p3);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='reset' and count(parameter)=0]"
        [Register("reset", "()V", "GetResetHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void Reset();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='resetPosition' and count(parameter)=1 and parameter[1][@type='long']]"
        [Register("resetPosition", "(J)V", "GetResetPosition_JHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void ResetPosition(long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='setCurrentStreamFinal' and count(parameter)=0]"
        [Register("setCurrentStreamFinal", "()V", "GetSetCurrentStreamFinalHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetCurrentStreamFinal();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='setIndex' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setIndex", "(I)V", "GetSetIndex_IHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetIndex(int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='start' and count(parameter)=0]"
        [Register("start", "()V", "GetStartHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void Start();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='Renderer']/method[@name='stop' and count(parameter)=0]"
        [Register("stop", "()V", "GetStopHandler:Com.Google.Android.Exoplayer2.IRendererInvoker, Dordenor.Player.Native.Droid.Core")]
        void Stop();
    }
}
