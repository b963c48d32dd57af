using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Audio
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/audio/AudioSink", "", "Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker")]
	public interface IAudioSink : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// The getter maps to the Java method hasPendingData with JNI signature "()Z", so it
		/// returns a Java boolean. The third Register argument names the handler method and the
		/// invoker type in the Dordenor.Player.Native.Droid.Core assembly. If that type or handler
		/// is renamed or moved to another assembly, Java-side calls into a managed implementation
		/// can no longer be dispatched.
		/// </summary>
		bool HasPendingData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='hasPendingData' and count(parameter)=0]"
			[Register ("hasPendingData", "()Z", "GetHasPendingDataHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		/// <summary>
		/// The getter maps to isEnded, which takes no arguments and returns a boolean ("()Z"). Like
		/// every member here, the Java name and signature in the attribute must match the Java
		/// interface exactly, or the JNI method lookup fails at runtime.
		/// </summary>
		bool IsEnded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='isEnded' and count(parameter)=0]"
			[Register ("isEnded", "()Z", "GetIsEndedHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")] get;
		}

		/// <summary>
		/// One C# property covers two separate Java methods, getPlaybackParameters and
		/// setPlaybackParameters. Each accessor has its own Register attribute and handler. Both
		/// signatures must refer to com/google/android/exoplayer2/PlaybackParameters, and the
		/// setter returns void ("V").
		/// </summary>
		global::Com.Google.Android.Exoplayer2.PlaybackParameters PlaybackParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='getPlaybackParameters' and count(parameter)=0]"
			[Register ("getPlaybackParameters", "()Lcom/google/android/exoplayer2/PlaybackParameters;", "GetGetPlaybackParametersHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setPlaybackParameters' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.PlaybackParameters']]"
			[Register ("setPlaybackParameters", "(Lcom/google/android/exoplayer2/PlaybackParameters;)V", "GetSetPlaybackParameters_Lcom_google_android_exoplayer2_PlaybackParameters_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")] set;
		}

		/// <summary>
		/// The getter and setter map to getSkipSilenceEnabled ("()Z") and setSkipSilenceEnabled
		/// ("(Z)V"). Merging them into one property depends on the two Java methods sharing a name
		/// stem and a boolean type. If either Java signature changes, the accessor pair has to be
		/// split back into methods.
		/// </summary>
		bool SkipSilenceEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='getSkipSilenceEnabled' and count(parameter)=0]"
			[Register ("getSkipSilenceEnabled", "()Z", "GetGetSkipSilenceEnabledHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setSkipSilenceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSkipSilenceEnabled", "(Z)V", "GetSetSkipSilenceEnabled_ZHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='configure' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer2.Format'] and parameter[2][@type='int'] and parameter[3][@type='int[]']]"
		[Register ("configure", "(Lcom/google/android/exoplayer2/Format;I[I)V", "GetConfigure_Lcom_google_android_exoplayer2_Format_IarrayIHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void Configure (global::Com.Google.Android.Exoplayer2.Format p0, int p1, int[] p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='disableTunneling' and count(parameter)=0]"
		[Register ("disableTunneling", "()V", "GetDisableTunnelingHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void DisableTunneling ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='enableTunnelingV21' and count(parameter)=0]"
		[Register ("enableTunnelingV21", "()V", "GetEnableTunnelingV21Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void EnableTunnelingV21 ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='experimentalFlushWithoutAudioTrackRelease' and count(parameter)=0]"
		[Register ("experimentalFlushWithoutAudioTrackRelease", "()V", "GetExperimentalFlushWithoutAudioTrackReleaseHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void ExperimentalFlushWithoutAudioTrackRelease ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='flush' and count(parameter)=0]"
		[Register ("flush", "()V", "GetFlushHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void Flush ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='getCurrentPositionUs' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getCurrentPositionUs", "(Z)J", "GetGetCurrentPositionUs_ZHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		long GetCurrentPositionUs (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='getFormatSupport' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.Format']]"
		[Register ("getFormatSupport", "(Lcom/google/android/exoplayer2/Format;)I", "GetGetFormatSupport_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		int GetFormatSupport (global::Com.Google.Android.Exoplayer2.Format p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='handleBuffer' and count(parameter)=3 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[Register ("handleBuffer", "(Ljava/nio/ByteBuffer;JI)Z", "GetHandleBuffer_Ljava_nio_ByteBuffer_JIHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		bool HandleBuffer (global::Java.Nio.ByteBuffer p0, long p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='handleDiscontinuity' and count(parameter)=0]"
		[Register ("handleDiscontinuity", "()V", "GetHandleDiscontinuityHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void HandleDiscontinuity ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='pause' and count(parameter)=0]"
		[Register ("pause", "()V", "GetPauseHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void Pause ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='play' and count(parameter)=0]"
		[Register ("play", "()V", "GetPlayHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void Play ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='playToEndOfStream' and count(parameter)=0]"
		[Register ("playToEndOfStream", "()V", "GetPlayToEndOfStreamHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void PlayToEndOfStream ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void Reset ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setAudioAttributes' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.audio.AudioAttributes']]"
		[Register ("setAudioAttributes", "(Lcom/google/android/exoplayer2/audio/AudioAttributes;)V", "GetSetAudioAttributes_Lcom_google_android_exoplayer2_audio_AudioAttributes_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetAudioAttributes (global::Com.Google.Android.Exoplayer2.Audio.AudioAttributes p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setAudioSessionId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setAudioSessionId", "(I)V", "GetSetAudioSessionId_IHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetAudioSessionId (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setAuxEffectInfo' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.audio.AuxEffectInfo']]"
		[Register ("setAuxEffectInfo", "(Lcom/google/android/exoplayer2/audio/AuxEffectInfo;)V", "GetSetAuxEffectInfo_Lcom_google_android_exoplayer2_audio_AuxEffectInfo_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetAuxEffectInfo (global::Com.Google.Android.Exoplayer2.Audio.AuxEffectInfo p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.audio.AudioSink.Listener']]"
		[Register ("setListener", "(Lcom/google/android/exoplayer2/audio/AudioSink$Listener;)V", "GetSetListener_Lcom_google_android_exoplayer2_audio_AudioSink_Listener_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetListener (global::Com.Google.Android.Exoplayer2.Audio.IAudioSinkListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='setVolume' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setVolume", "(F)V", "GetSetVolume_FHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		void SetVolume (float p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink']/method[@name='supportsFormat' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.Format']]"
		[Register ("supportsFormat", "(Lcom/google/android/exoplayer2/Format;)Z", "GetSupportsFormat_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkInvoker, Dordenor.Player.Native.Droid.Core")]
		bool SupportsFormat (global::Com.Google.Android.Exoplayer2.Format p0);

	}
}
