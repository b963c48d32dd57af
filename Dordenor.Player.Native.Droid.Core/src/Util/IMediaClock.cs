/*
 * Lets C# code use the Java MediaClock interface through a read-write PlaybackParameters property
 * and a read-only PositionUs. Java's separate getter and setter are merged into one C# property,
 * and each accessor carries its own Register attribute.
 */
namespace Com.Google.Android.Exoplayer2.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.util']/interface[@name='MediaClock']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/MediaClock", "", "Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker")]
	public partial interface IMediaClock : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.util']/interface[@name='MediaClock']/method[@name='getPlaybackParameters' and count(parameter)=0]"
		global::Com.Google.Android.Exoplayer2.PlaybackParameters PlaybackParameters {
			// The getter's signature, with empty parentheses followed by an L…; return type, means
			// no arguments and an object result.
			[global::Android.Runtime.Register ("getPlaybackParameters", "()Lcom/google/android/exoplayer2/PlaybackParameters;", "GetGetPlaybackParametersHandler:Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
			// The setter maps to setPlaybackParameters with one PlaybackParameters argument and a
			// V (void) return. The value assigned to the property is the argument passed to Java.
			[global::Android.Runtime.Register ("setPlaybackParameters", "(Lcom/google/android/exoplayer2/PlaybackParameters;)V", "GetSetPlaybackParameters_Lcom_google_android_exoplayer2_PlaybackParameters_Handler:Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker, Dordenor.Player.Native.Droid.Core")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.util']/interface[@name='MediaClock']/method[@name='getPositionUs' and count(parameter)=0]"
		long PositionUs {
			// The J in "()J" marks a 64-bit Java long result.
			[global::Android.Runtime.Register ("getPositionUs", "()J", "GetGetPositionUsHandler:Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

	}
}
