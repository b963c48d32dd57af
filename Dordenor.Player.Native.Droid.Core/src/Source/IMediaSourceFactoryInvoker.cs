/*
 * Lets managed code call a Java object that implements ExoPlayer's MediaSourceFactory through
 * IMediaSourceFactory, and holds the static entry points by which Java calls reach a managed
 * implementation of that interface. For outbound calls, the constructor checks the handle and
 * keeps a global reference to the object's own class. Each wrapper method looks up its JNI method
 * ID against that class on first use, packs its argument into a one-slot stack JValue array, calls
 * CallObjectMethod and wraps the returned local reference. For inbound calls, each Get...Handler
 * method builds and caches a delegate over an n_ method. That n_ method turns raw handles back
 * into managed objects, calls the interface member and returns a new local reference to Java.
 * Dispose frees the class reference taken by the constructor.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/MediaSourceFactory", DoNotGenerateAcw=true)]
	internal class IMediaSourceFactoryInvoker : Java.Lang.Object, IMediaSourceFactory {

		/// <summary>
		/// Keyed to the Java interface name, so java_class_ref is the interface class that Validate
		/// tests against, not the class of the wrapped object.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/android/exoplayer2/source/MediaSourceFactory", typeof (IMediaSourceFactoryInvoker));

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, set once in the
		/// constructor and released in Dispose. Every GetMethodID call in this class resolves
		/// against it.
		/// </summary>
		nint class_ref;
		/// <summary>
		/// Handle of the interface class held by the shared peer members. Validate uses it for its
		/// instance check, so it is separate from the per-object class_ref.
		/// </summary>
		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's concrete class, taken from class_ref, rather than the
		/// interface class.
		/// </summary>
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Maps a raw handle to a managed IMediaSourceFactory. The transfer argument decides
		/// whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		public static IMediaSourceFactory GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMediaSourceFactory> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Called inside the base-constructor argument list, so a handle whose object does not
			// implement MediaSourceFactory throws InvalidCastException naming the actual Java
			// class before the base object is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer2.source.MediaSourceFactory"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose finds IntPtr.Zero and does not
			// release the same global reference again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMediaSourceFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only for the current native
			// frame, so it is promoted to a global one for class_ref and the local one is deleted
			// at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate that GetCreateMediaSource_…_Handler builds once. Being static, it is
		/// shared by every instance.
		/// </summary>
		static Delegate cb_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance cache for the method ID. It stays per instance because it is resolved
		/// against this object's own class_ref, and two wrappers may hold objects of different Java
		/// classes.
		/// </summary>
		IntPtr id_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_;

		public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSource CreateMediaSource (global::Com.Google.Android.Exoplayer2.MediaItem? p0)
		{
			// A zero ID means this instance has not called the method yet. The first call resolves
			// it by name and JNI signature, one MediaItem argument and a MediaSource result, and
			// later calls reuse it.
			if (id_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_ == IntPtr.Zero)
				id_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_ = JNIEnv.GetMethodID (class_ref, "createMediaSource", "(Lcom/google/android/exoplayer2/MediaItem;)Lcom/google/android/exoplayer2/source/MediaSource;");
			JValue* __args = stackalloc JValue [1];
			// A null item is sent as a zero handle, which Java receives as a null argument.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef hands the local reference returned by CallObjectMethod to
			// GetObject, so the wrapper takes charge of it and this method does not delete it.
			global::Com.Google.Android.Exoplayer2.Source.IMediaSource __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSource>(JNIEnv.CallObjectMethod (Handle, id_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_getSupportedTypes;
#pragma warning restore 0169
		IntPtr id_getSupportedTypes;

		public unsafe int[] GetSupportedTypes ()
		{
			if (id_getSupportedTypes == IntPtr.Zero)
				id_getSupportedTypes = JNIEnv.GetMethodID (class_ref, "getSupportedTypes", "()[I");
			// The signature "()[I" returns a Java int array. GetArray copies it into a new managed
			// int[] and, through TransferLocalRef, takes over the returned local reference.
			return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSupportedTypes), JniHandleOwnership.TransferLocalRef, typeof (int));
		}

#pragma warning disable 0169
		static Delegate cb_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_;
#pragma warning restore 0169
		IntPtr id_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_;

		public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory? SetDrmHttpDataSourceFactory (global::Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory? p0)
		{
			if (id_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_ == IntPtr.Zero)
				id_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_ = JNIEnv.GetMethodID (class_ref, "setDrmHttpDataSourceFactory", "(Lcom/google/android/exoplayer2/upstream/HttpDataSource$Factory;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;");
			JValue* __args = stackalloc JValue [1];
			// As in CreateMediaSource, a null argument becomes a zero handle and reaches Java as
			// null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The JNI signature returns a MediaSourceFactory, and the result is wrapped as
			// IMediaSourceFactory from the returned local reference.
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(JNIEnv.CallObjectMethod (Handle, id_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_;
#pragma warning restore 0169
		IntPtr id_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_;

		/// <summary>
		/// Same lookup, pack, call and wrap steps as SetDrmHttpDataSourceFactory, with a
		/// DrmSessionManager argument.
		/// </summary>
		public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory? SetDrmSessionManager (global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManager? p0)
		{
			if (id_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_ == IntPtr.Zero)
				id_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_ = JNIEnv.GetMethodID (class_ref, "setDrmSessionManager", "(Lcom/google/android/exoplayer2/drm/DrmSessionManager;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(JNIEnv.CallObjectMethod (Handle, id_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_;
#pragma warning restore 0169
		IntPtr id_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_;

		/// <summary>
		/// Same steps again, taking a DrmSessionManagerProvider and returning the factory from the
		/// Java call.
		/// </summary>
		public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory? SetDrmSessionManagerProvider (global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProvider? p0)
		{
			if (id_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_ == IntPtr.Zero)
				id_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_ = JNIEnv.GetMethodID (class_ref, "setDrmSessionManagerProvider", "(Lcom/google/android/exoplayer2/drm/DrmSessionManagerProvider;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(JNIEnv.CallObjectMethod (Handle, id_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_setDrmUserAgent_Ljava_lang_String_;
#pragma warning restore 0169
		IntPtr id_setDrmUserAgent_Ljava_lang_String_;

		public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory? SetDrmUserAgent (string? p0)
		{
			if (id_setDrmUserAgent_Ljava_lang_String_ == IntPtr.Zero)
				id_setDrmUserAgent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDrmUserAgent", "(Ljava/lang/String;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;");
			// A managed string has no JNI handle of its own, so a Java string is created here as a
			// local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(JNIEnv.CallObjectMethod (Handle, id_setDrmUserAgent_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// The temporary Java string is needed only while the call runs, so it is deleted after
			// CallObjectMethod and before returning.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_;
#pragma warning restore 0169
		IntPtr id_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_;

		/// <summary>
		/// Same lookup, pack, call and wrap steps as the other setters, with a
		/// LoadErrorHandlingPolicy argument.
		/// </summary>
		public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory? SetLoadErrorHandlingPolicy (global::Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicy? p0)
		{
			if (id_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_ == IntPtr.Zero)
				id_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_ = JNIEnv.GetMethodID (class_ref, "setLoadErrorHandlingPolicy", "(Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(JNIEnv.CallObjectMethod (Handle, id_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Builds the delegate over n_CreateMediaSource_… once and stores it in the static cb_
		/// field, so every request gets the same delegate. The Func shape is (JNI env, target
		/// object, argument) returning a handle.
		/// </summary>
		static Delegate GetCreateMediaSource_Lcom_google_android_exoplayer2_MediaItem_Handler ()
		{
			if (cb_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_ == null)
				cb_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMediaSource_Lcom_google_android_exoplayer2_MediaItem_);
			return cb_createMediaSource_Lcom_google_android_exoplayer2_MediaItem_;
		}

		/// <summary>
		/// Inbound path for a Java call to createMediaSource on a managed implementation. It
		/// resolves the target and the argument from their raw handles, calls the managed
		/// CreateMediaSource and returns the result to Java as a handle.
		/// </summary>
		static IntPtr n_CreateMediaSource_Lcom_google_android_exoplayer2_MediaItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the incoming references owned by the JNI caller. The ! asserts
			// that the target handle maps to a managed object.
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument may map to null, and it is passed to the managed method as it is.
			global::Com.Google.Android.Exoplayer2.MediaItem? p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.MediaItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSource __ret = __this.CreateMediaSource (p0);
			// ToLocalJniHandle gives Java a new local reference to the returned object, which the
			// JNI call returns to the Java caller.
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetGetSupportedTypesHandler ()
		{
			if (cb_getSupportedTypes == null)
				cb_getSupportedTypes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedTypes);
			return cb_getSupportedTypes;
		}

		static IntPtr n_GetSupportedTypes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed int[] is copied into a new Java int array, and its handle is returned to
			// the Java caller.
			return JNIEnv.NewArray (__this.GetSupportedTypes ());
		}

		static Delegate GetSetDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_Handler ()
		{
			if (cb_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_ == null)
				cb_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_);
			return cb_setDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_;
		}

		/// <summary>
		/// Same inbound steps as n_CreateMediaSource_…, with an HttpDataSource.Factory argument and
		/// the factory from SetDrmHttpDataSourceFactory returned to Java.
		/// </summary>
		static IntPtr n_SetDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory? p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = __this.SetDrmHttpDataSourceFactory (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetSetDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_Handler ()
		{
			if (cb_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_ == null)
				cb_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_);
			return cb_setDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_;
		}

		/// <summary>
		/// Same inbound steps, passing the DrmSessionManager on to SetDrmSessionManager.
		/// </summary>
		static IntPtr n_SetDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManager? p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = __this.SetDrmSessionManager (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetSetDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_Handler ()
		{
			if (cb_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_ == null)
				cb_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_);
			return cb_setDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_;
		}

		/// <summary>
		/// Same inbound steps, passing the DrmSessionManagerProvider on to
		/// SetDrmSessionManagerProvider.
		/// </summary>
		static IntPtr n_SetDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProvider? p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProvider> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = __this.SetDrmSessionManagerProvider (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetSetDrmUserAgent_Ljava_lang_String_Handler ()
		{
			if (cb_setDrmUserAgent_Ljava_lang_String_ == null)
				cb_setDrmUserAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDrmUserAgent_Ljava_lang_String_);
			return cb_setDrmUserAgent_Ljava_lang_String_;
		}

		static IntPtr n_SetDrmUserAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is read into a managed string without taking over its reference,
			// which stays owned by the JNI caller.
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = __this.SetDrmUserAgent (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetSetLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_Handler ()
		{
			if (cb_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_ == null)
				cb_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_);
			return cb_setLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_;
		}

		/// <summary>
		/// Same inbound steps, passing the LoadErrorHandlingPolicy on to
		/// SetLoadErrorHandlingPolicy.
		/// </summary>
		static IntPtr n_SetLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicy? p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicy> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory __ret = __this.SetLoadErrorHandlingPolicy (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

	}
}
