using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Audio
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink.Listener']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/audio/AudioSink$Listener", "", "Com.Google.Android.Exoplayer2.Audio.IAudioSinkListenerInvoker")]
	public interface IAudioSinkListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink.Listener']/method[@name='onPositionDiscontinuity' and count(parameter)=0]"
		[Register ("onPositionDiscontinuity", "()V", "GetOnPositionDiscontinuityHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkListenerInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnPositionDiscontinuity ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink.Listener']/method[@name='onSkipSilenceEnabledChanged' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("onSkipSilenceEnabledChanged", "(Z)V", "GetOnSkipSilenceEnabledChanged_ZHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkListenerInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnSkipSilenceEnabledChanged (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.audio']/interface[@name='AudioSink.Listener']/method[@name='onUnderrun' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("onUnderrun", "(IJJ)V", "GetOnUnderrun_IJJHandler:Com.Google.Android.Exoplayer2.Audio.IAudioSinkListenerInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnUnderrun (int p0, long p1, long p2);

	}
}
