using System;
using Android.Runtime;
using Android.OS;
using Com.Google.Android.Exoplayer2.Audio;
using Com.Google.Android.Exoplayer2.Metadata;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Video;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2 {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RenderersFactory']"
    [Register("com/google/android/exoplayer2/RenderersFactory", "", "Com.Google.Android.Exoplayer2.IRenderersFactoryInvoker")]
    public interface IRenderersFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='RenderersFactory']/method[@name='createRenderers' and count(parameter)=5 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='com.google.android.exoplayer2.video.VideoRendererEventListener'] and parameter[3][@type='com.google.android.exoplayer2.audio.AudioRendererEventListener'] and parameter[4][@type='com.google.android.exoplayer2.text.TextOutput'] and parameter[5][@type='com.google.android.exoplayer2.metadata.MetadataOutput']]"
        [Register("createRenderers", "(Landroid/os/Handler;Lcom/google/android/exoplayer2/video/VideoRendererEventListener;Lcom/google/android/exoplayer2/audio/AudioRendererEventListener;Lcom/google/android/exoplayer2/text/TextOutput;Lcom/google/android/exoplayer2/metadata/MetadataOutput;)[Lcom/google/android/exoplayer2/Renderer;", "GetCreateRenderers_Landroid_os_Handler_Lcom_google_android_exoplayer2_video_VideoRendererEventListener_Lcom_google_android_exoplayer2_audio_AudioRendererEventListener_Lcom_google_android_exoplayer2_text_TextOutput_Lcom_google_android_exoplayer2_metadata_MetadataOutput_Handler:Com.Google.Android.Exoplayer2.IRenderersFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
        global::Com.Google.Android.Exoplayer2.IRenderer[] CreateRenderers(global::Android.OS.Handler p0, global::Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListener p1, global::Com.Google.Android.Exoplayer2.Audio.IAudioRendererEventListener p2, global::Com.Google.Android.Exoplayer2.Text.ITextOutput p3, global::Com.Google.Android.Exoplayer2.Metadata.IMetadataOutput p4);
    }
}
