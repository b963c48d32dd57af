/*
 * Lets managed code hold a Java object that implements the MediaSourceEventListener interface
 * named in the registration string, after checking that the handle really implements it. The
 * constructor takes a global reference to the object's own Java class and keeps it in class_ref,
 * which backs ThresholdClass. Dispose releases that reference.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/MediaSourceEventListener", DoNotGenerateAcw=true)]
	internal class IMediaSourceEventListenerInvoker : Java.Lang.Object, IMediaSourceEventListener {

		/// <summary>
		/// Binds peer lookup to the Java interface name, so java_class_ref below resolves to the
		/// interface class rather than to any implementing class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/android/exoplayer2/source/MediaSourceEventListener", typeof (IMediaSourceEventListenerInvoker));

		nint class_ref;
		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IMediaSourceEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMediaSourceEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle to an object that does not implement the
		/// interface throws InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer2.source.MediaSourceEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a repeated Dispose skip the delete instead of
			// releasing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMediaSourceEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference, which is promoted to a global one so it
			// outlives this native frame, then freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
