namespace Com.Google.Android.Exoplayer2.Video.Spherical {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.video.spherical']/interface[@name='CameraMotionListener']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/video/spherical/CameraMotionListener", "", "Com.Google.Android.Exoplayer2.Video.Spherical.ICameraMotionListenerInvoker")]
	public partial interface ICameraMotionListener : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.video.spherical']/interface[@name='CameraMotionListener']/method[@name='onCameraMotion' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='float[]']]"
		[global::Android.Runtime.Register ("onCameraMotion", "(J[F)V", "GetOnCameraMotion_JarrayFHandler:Com.Google.Android.Exoplayer2.Video.Spherical.ICameraMotionListenerInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnCameraMotion (long p0, float[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.video.spherical']/interface[@name='CameraMotionListener']/method[@name='onCameraMotionReset' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onCameraMotionReset", "()V", "GetOnCameraMotionResetHandler:Com.Google.Android.Exoplayer2.Video.Spherical.ICameraMotionListenerInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnCameraMotionReset ();
	}
}
