using System;

namespace Com.Google.Android.Exoplayer2.Source {
	/// <summary>
	/// Native callback shape: JNI environment, class handle, one object handle, an object handle back.
	/// </summary>
	internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
}
