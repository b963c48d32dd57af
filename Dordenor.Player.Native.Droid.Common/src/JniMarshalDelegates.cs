/*
 * Declares a JNI marshal delegate taking environment, class, bool and int, returning void.
 */
using System;

namespace Com.Google.Android.Exoplayer2 {
	internal delegate void _JniMarshal_PPZI_V (IntPtr jnienv, IntPtr klass, bool p0, int p1);
}
