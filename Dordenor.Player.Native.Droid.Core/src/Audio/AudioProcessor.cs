using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2.Audio {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']"
    [Register("com/google/android/exoplayer2/audio/AudioProcessor", "", "Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker")]
    public interface IAudioProcessor : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='configure' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.audio.AudioProcessor.AudioFormat']]"
        [Register("configure", "(Lcom/google/android/exoplayer2/audio/AudioProcessor$AudioFormat;)Lcom/google/android/exoplayer2/audio/AudioProcessor$AudioFormat;", "GetConfigure_Lcom_google_android_exoplayer2_audio_AudioProcessor_AudioFormat_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")]
        global::Com.Google.Android.Exoplayer2.Audio.AudioProcessorAudioFormat Configure(global::Com.Google.Android.Exoplayer2.Audio.AudioProcessorAudioFormat p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='flush' and count(parameter)=0]"
        [Register("flush", "()V", "GetFlushHandler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")]
        void Flush();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='isActive' and count(parameter)=0]"
        bool IsActive { [Register("isActive", "()Z", "GetIsActiveHandler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='isEnded' and count(parameter)=0]"
        bool IsEnded { [Register("isEnded", "()Z", "GetIsEndedHandler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='getOutput' and count(parameter)=0]"
        global::Java.Nio.ByteBuffer Output { [Register("getOutput", "()Ljava/nio/ByteBuffer;", "GetGetOutputHandler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='queueEndOfStream' and count(parameter)=0]"
        [Register("queueEndOfStream", "()V", "GetQueueEndOfStreamHandler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")]
        void QueueEndOfStream();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='queueInput' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
        [Register("queueInput", "(Ljava/nio/ByteBuffer;)V", "GetQueueInput_Ljava_nio_ByteBuffer_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")]
        void QueueInput(global::Java.Nio.ByteBuffer p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioProcessor']/method[@name='reset' and count(parameter)=0]"
        [Register("reset", "()V", "GetResetHandler:Com.Google.Android.Exoplayer2.Audio.IAudioProcessorInvoker, Dordenor.Player.Native.Droid.Core")]
        void Reset();
    }
}
