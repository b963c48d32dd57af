/*
 * Wraps the Java media source factory and its nested ads-loader provider interface so that .NET
 * code can build and configure them through JNI. Each public wrapper method packs its arguments
 * into a stack-allocated argument array, calls the Java method named by its signature string
 * through the shared `_members` table, and wraps any returned Java reference. Java object
 * arguments become their JNI handles, or a null handle when the managed argument is null, and they
 * are kept alive with `GC.KeepAlive` until the call returns. The invoker class runs the other way:
 * it wraps a Java object that implements the provider interface so managed code can call it, and
 * it lets Java call a managed implementation through a cached native delegate. A factory is built
 * by one of four constructors, configured through the setters, and then used through
 * `CreateMediaSource`.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Offline;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Com.Google.Android.Exoplayer2.Upstream;
using Java.Interop;
using Android.Content;

namespace Com.Google.Android.Exoplayer2.Source
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']"
    [global::Android.Runtime.Register("com/google/android/exoplayer2/source/DefaultMediaSourceFactory", DoNotGenerateAcw = true)]
    public sealed class DefaultMediaSourceFactory : global::Java.Lang.Object, global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory
    {

        /// <summary>
        /// Managed view of the Java nested interface. The third registration argument names the
        /// invoker type, which is used to wrap any Java object implementing this interface that
        /// reaches managed code.
        /// </summary>
        [global::Android.Runtime.Register("com/google/android/exoplayer2/source/DefaultMediaSourceFactory$AdsLoaderProvider", "", "Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory/IAdsLoaderProviderInvoker")]
        public interface IAdsLoaderProvider : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable
        {

            /// <summary>
            /// The registration connects the Java `getAdsLoader` method, by its JNI signature, to
            /// the handler getter on the invoker in this assembly, so Java calls on a managed
            /// implementation reach this method.
            /// </summary>
            [global::Android.Runtime.Register("getAdsLoader", "(Lcom/google/android/exoplayer2/MediaItem$AdsConfiguration;)Lcom/google/android/exoplayer2/source/ads/AdsLoader;", "GetGetAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_Handler:Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory/IAdsLoaderProviderInvoker, Dordenor.Player.Native.Droid.Core")]
            global::Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoader GetAdsLoader(global::Com.Google.Android.Exoplayer2.MediaItem.AdsConfiguration p0);
        }



        /// <summary>
        /// Wraps a Java object that implements the provider interface and forwards `GetAdsLoader`
        /// to it through JNI. It also hosts the static callback that lets Java call into a managed
        /// implementation.
        /// </summary>
        [global::Android.Runtime.Register("com/google/android/exoplayer2/source/DefaultMediaSourceFactory$AdsLoaderProvider", DoNotGenerateAcw = true)]
        internal class IAdsLoaderProviderInvoker : global::Java.Lang.Object, global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory.IAdsLoaderProvider
        {

            /// <summary>
            /// Peer member table for the Java interface type. It supplies the interface class
            /// handle used by `Validate` and the managed type reported by `ThresholdType`.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/source/DefaultMediaSourceFactory$AdsLoaderProvider", typeof(IAdsLoaderProviderInvoker));

            /// <summary>
            /// JNI handle of the interface class itself, taken from the member table rather than
            /// from any instance. `Validate` checks incoming handles against it.
            /// </summary>
            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Gives the base class the interface's member table, so any member lookup made through
            /// it resolves against the Java interface type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Returns the per-instance class reference, which is the concrete Java class of the
            /// wrapped object and not the interface class. This is the same class that
            /// `GetAdsLoader` uses to look up its method ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Reports the managed peer type registered for the interface in the member table.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's own Java class. It is set in the
            /// constructor, used to resolve method IDs, and released in `Dispose`.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns the managed wrapper for a raw handle. The `transfer` value decides whether
            /// the wrapper takes over the reference or leaves it with the caller.
            /// </summary>
            public static global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory.IAdsLoaderProvider GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory.IAdsLoaderProvider>(handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor sees the handle. A handle whose Java object does
            /// not implement the interface fails here with an `InvalidCastException` that names the
            /// actual Java class, so no wrapper is ever bound to an incompatible object.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "com.google.android.exoplayer2.source.DefaultMediaSourceFactory.AdsLoaderProvider"));
                return handle;
            }

            /// <summary>
            /// Releases the global class reference before the base disposal and then zeroes the
            /// field. Zeroing means a second `Dispose` does not delete the same reference twice.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// The base constructor receives the handle only after `Validate` accepts it. The body
            /// then takes the object's class as a local reference, promotes it to a global
            /// reference that stays valid across calls and threads, and deletes the local one so it
            /// does not build up in the local reference table.
            /// </summary>
            public IAdsLoaderProviderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                this.class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            /// <summary>
            /// Cached delegate that Java calls for `getAdsLoader` on a managed implementation. It
            /// is created on first use by the handler getter below.
            /// </summary>
            static Delegate cb_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_;
#pragma warning disable 0169
            /// <summary>
            /// Found by name through the connector string on the interface method. It wraps the
            /// static native entry point in a delegate on the first call and returns that same
            /// delegate on later calls.
            /// </summary>
            static Delegate GetGetAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_Handler()
            {
                if (cb_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_ == null)
                    cb_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_GetAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_);
                return cb_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_;
            }

            /// <summary>
            /// Entry point used when Java calls `getAdsLoader` on a managed object. Both the
            /// receiver and the argument are wrapped with `DoNotTransfer` because their references
            /// still belong to the Java caller. The managed result is turned into a local JNI
            /// handle, which is returned to Java.
            /// </summary>
            static IntPtr n_GetAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory.IAdsLoaderProvider __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory.IAdsLoaderProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Google.Android.Exoplayer2.MediaItem.AdsConfiguration p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.MediaItem.AdsConfiguration>(native_p0, JniHandleOwnership.DoNotTransfer);
                IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.GetAdsLoader(p0));
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID for `getAdsLoader`, looked up against `class_ref` on the first call and
            /// reused afterwards. It is zero until that first call.
            /// </summary>
            IntPtr id_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_;
            /// <summary>
            /// Calls the wrapped Java object's `getAdsLoader` with a single argument slot. The
            /// returned local reference is handed over to the managed wrapper through
            /// `TransferLocalRef`, so the caller does not need to delete it.
            /// </summary>
            public unsafe global::Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoader GetAdsLoader(global::Com.Google.Android.Exoplayer2.MediaItem.AdsConfiguration p0)
            {
                if (id_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_ == IntPtr.Zero)
                    id_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_ = JNIEnv.GetMethodID(class_ref, "getAdsLoader", "(Lcom/google/android/exoplayer2/MediaItem$AdsConfiguration;)Lcom/google/android/exoplayer2/source/ads/AdsLoader;");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoader>(JNIEnv.CallObjectMethod(Handle, id_getAdsLoader_Lcom_google_android_exoplayer2_MediaItem_AdsConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
            }

        }

        /// <summary>
        /// Peer member table for the Java factory class. Every constructor and method below
        /// resolves its Java constructor or method through it, using the JNI signature strings.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/source/DefaultMediaSourceFactory", typeof(DefaultMediaSourceFactory));

        /// <summary>
        /// JNI handle of the Java factory class, read from the member table each time it is
        /// accessed.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            // Unlike the invoker, which reports the object's own class, this class reports the
            // static class handle of the factory.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when an existing Java factory object is wrapped, for example a value returned by
        /// one of the chaining setters. It takes the reference as `transfer` directs and never
        /// creates a new Java object.
        /// </summary>
        internal DefaultMediaSourceFactory(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/constructor[@name='DefaultMediaSourceFactory' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe DefaultMediaSourceFactory(global::Android.Content.Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base constructor is called with a null handle. If a handle is nevertheless
            // present by this point, this managed object is already bound to a Java peer, so
            // creating a second Java instance is skipped.
            if (Handle != IntPtr.Zero)
                return;

            // Java construction runs in two phases. `StartCreateInstance` allocates the Java
            // object, `SetHandle` takes over its local reference, and `FinishCreateInstance` runs
            // the matching Java constructor. A null context is passed to Java as null.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;)V", this, __args);
            }
            finally
            {
                // Keeps the context wrapper reachable until the Java constructor has returned.
                // Without this, the handle copied into the argument array could be finalized and
                // released while the call is still running.
                GC.KeepAlive(context);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/constructor[@name='DefaultMediaSourceFactory' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.android.exoplayer2.extractor.ExtractorsFactory']]"
        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;Lcom/google/android/exoplayer2/extractor/ExtractorsFactory;)V", "")]
        public unsafe DefaultMediaSourceFactory(global::Android.Content.Context context, global::Com.Google.Android.Exoplayer2.Extractor.IExtractorsFactory extractorsFactory) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same check as the single-context constructor: an already bound peer skips creating a
            // new Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Passes both handles in the declared order, context first and extractors factory
            // second, to match the two-argument JNI signature. Either one may be null, and that
            // null is passed on to Java.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue((extractorsFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object)extractorsFactory).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Lcom/google/android/exoplayer2/extractor/ExtractorsFactory;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Lcom/google/android/exoplayer2/extractor/ExtractorsFactory;)V", this, __args);
            }
            finally
            {
                // Both managed arguments stay reachable until `FinishCreateInstance` has returned,
                // because only their raw handles were stored in the argument array.
                GC.KeepAlive(context);
                GC.KeepAlive(extractorsFactory);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/constructor[@name='DefaultMediaSourceFactory' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.DataSource.Factory']]"
        [global::Android.Runtime.Register(".ctor", "(Lcom/google/android/exoplayer2/upstream/DataSource$Factory;)V", "")]
        public unsafe DefaultMediaSourceFactory(global::Com.Google.Android.Exoplayer2.Upstream.IDataSourceFactory dataSourceFactory) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same check as the other constructors: an already bound peer skips creating a new
            // Java object.
            if (Handle != IntPtr.Zero)
                return;

            // This overload takes a data source factory instead of a context. It follows the same
            // start, set handle, finish sequence, using the data source factory signature string.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((dataSourceFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object)dataSourceFactory).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Lcom/google/android/exoplayer2/upstream/DataSource$Factory;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Lcom/google/android/exoplayer2/upstream/DataSource$Factory;)V", this, __args);
            }
            finally
            {
                // Keeps the data source factory wrapper alive for the length of the JNI
                // construction call.
                GC.KeepAlive(dataSourceFactory);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/constructor[@name='DefaultMediaSourceFactory' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.upstream.DataSource.Factory'] and parameter[2][@type='com.google.android.exoplayer2.extractor.ExtractorsFactory']]"
        [global::Android.Runtime.Register(".ctor", "(Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/extractor/ExtractorsFactory;)V", "")]
        public unsafe DefaultMediaSourceFactory(global::Com.Google.Android.Exoplayer2.Upstream.IDataSourceFactory dataSourceFactory, global::Com.Google.Android.Exoplayer2.Extractor.IExtractorsFactory extractorsFactory) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same check as the other constructors: an already bound peer skips creating a new
            // Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Passes the data source factory first and the extractors factory second, as the JNI
            // signature requires. A null for either one is passed to Java as null.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((dataSourceFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object)dataSourceFactory).Handle);
                __args[1] = new JniArgumentValue((extractorsFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object)extractorsFactory).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/extractor/ExtractorsFactory;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/extractor/ExtractorsFactory;)V", this, __args);
            }
            finally
            {
                // Both argument wrappers stay alive until the Java constructor has finished with
                // their handles.
                GC.KeepAlive(dataSourceFactory);
                GC.KeepAlive(extractorsFactory);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='createMediaSource' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.MediaItem']]"
        [global::Android.Runtime.Register("createMediaSource", "(Lcom/google/android/exoplayer2/MediaItem;)Lcom/google/android/exoplayer2/source/MediaSource;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSource CreateMediaSource(global::Com.Google.Android.Exoplayer2.MediaItem mediaItem)
        {
            // Forwards the media item to the Java `createMediaSource`. The returned Java media
            // source is wrapped as `IMediaSource`, and the wrapper takes over its local reference.
            // A null item is passed to Java as null.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((mediaItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object)mediaItem).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("createMediaSource.(Lcom/google/android/exoplayer2/MediaItem;)Lcom/google/android/exoplayer2/source/MediaSource;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSource>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the media item wrapper alive until the Java call has read its handle.
                GC.KeepAlive(mediaItem);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='experimentalUseProgressiveMediaSourceForSubtitles' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register("experimentalUseProgressiveMediaSourceForSubtitles", "(Z)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory ExperimentalUseProgressiveMediaSourceForSubtitles(bool useProgressiveMediaSourceForSubtitles)
        {
            // A primitive boolean needs no handle and no keep-alive, so there is no try/finally
            // here. The Java method returns a factory, which is wrapped as a
            // `DefaultMediaSourceFactory` so that calls can be chained.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(useProgressiveMediaSourceForSubtitles);
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("experimentalUseProgressiveMediaSourceForSubtitles.(Z)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='getSupportedTypes' and count(parameter)=0]"
        [global::Android.Runtime.Register("getSupportedTypes", "()[I", "")]
        public unsafe int[] GetSupportedTypes()
        {
            // Calls the Java `getSupportedTypes`, then copies the returned Java `int[]` into a
            // managed `int[]`. `TransferLocalRef` lets the array helper take over, and release,
            // the local array reference.
            return (int[])JNIEnv.GetArray(_members.InstanceMethods.InvokeAbstractObjectMethod("getSupportedTypes.()[I", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(int));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setAdViewProvider' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.ui.AdViewProvider']]"
        [global::Android.Runtime.Register("setAdViewProvider", "(Lcom/google/android/exoplayer2/ui/AdViewProvider;)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetAdViewProvider(global::Com.Google.Android.Exoplayer2.UI.IAdViewProvider adViewProvider)
        {
            // Passes the ad view provider handle, or Java null when the argument is null. The Java
            // return value is wrapped as the concrete factory type so that calls can be chained.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((adViewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object)adViewProvider).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setAdViewProvider.(Lcom/google/android/exoplayer2/ui/AdViewProvider;)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the ad view provider wrapper alive until the Java setter has returned.
                GC.KeepAlive(adViewProvider);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setAdsLoaderProvider' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.DefaultMediaSourceFactory.AdsLoaderProvider']]"
        [global::Android.Runtime.Register("setAdsLoaderProvider", "(Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory$AdsLoaderProvider;)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetAdsLoaderProvider(global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory.IAdsLoaderProvider adsLoaderProvider)
        {
            // Accepts any managed or Java implementation of the nested provider interface. When
            // Java later asks the provider for a loader, a managed implementation is reached
            // through the invoker's native callback.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((adsLoaderProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object)adsLoaderProvider).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setAdsLoaderProvider.(Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory$AdsLoaderProvider;)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the provider wrapper alive until the Java setter has returned.
                GC.KeepAlive(adsLoaderProvider);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setDrmHttpDataSourceFactory' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.HttpDataSource.Factory']]"
        [global::Android.Runtime.Register("setDrmHttpDataSourceFactory", "(Lcom/google/android/exoplayer2/upstream/HttpDataSource$Factory;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmHttpDataSourceFactory(global::Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory drmHttpDataSourceFactory)
        {
            // This setter's JNI signature returns the general media source factory interface, so
            // the result is wrapped as `IMediaSourceFactory`. Code that wants to go on chaining
            // the factory-specific setters must cast the result back.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((drmHttpDataSourceFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object)drmHttpDataSourceFactory).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setDrmHttpDataSourceFactory.(Lcom/google/android/exoplayer2/upstream/HttpDataSource$Factory;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the HTTP data source factory wrapper alive until the Java setter has
                // returned.
                GC.KeepAlive(drmHttpDataSourceFactory);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setDrmSessionManager' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionManager']]"
        [global::Android.Runtime.Register("setDrmSessionManager", "(Lcom/google/android/exoplayer2/drm/DrmSessionManager;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmSessionManager(global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManager drmSessionManager)
        {
            // Passes the DRM session manager handle, or Java null when the argument is null. As
            // its signature declares, the result is wrapped as the general factory interface.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(drmSessionManager == null ? IntPtr.Zero : ((global::Java.Lang.Object)drmSessionManager).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setDrmSessionManager.(Lcom/google/android/exoplayer2/drm/DrmSessionManager;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the session manager wrapper alive until the Java setter has returned.
                GC.KeepAlive(drmSessionManager);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setDrmSessionManagerProvider' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionManagerProvider']]"
        [global::Android.Runtime.Register("setDrmSessionManagerProvider", "(Lcom/google/android/exoplayer2/drm/DrmSessionManagerProvider;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmSessionManagerProvider(global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProvider drmSessionManagerProvider)
        {
            // Like the other interface-typed setters, this passes the provider handle, or null,
            // and wraps the Java return value as `IMediaSourceFactory`.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(drmSessionManagerProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object)drmSessionManagerProvider).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setDrmSessionManagerProvider.(Lcom/google/android/exoplayer2/drm/DrmSessionManagerProvider;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the provider wrapper alive until the Java setter has returned.
                GC.KeepAlive(drmSessionManagerProvider);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setDrmUserAgent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("setDrmUserAgent", "(Ljava/lang/String;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmUserAgent(string userAgent)
        {
            // The managed string is copied into a new Java string local reference before the call.
            // That reference is owned here and is deleted in the `finally` block.
            IntPtr native_userAgent = JNIEnv.NewString(userAgent);
            // The Java return value is wrapped as the general factory interface, as its JNI
            // signature declares.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_userAgent);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setDrmUserAgent.(Ljava/lang/String;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deletes the Java string's local reference whether the call returned or threw.
                // This keeps repeated calls from filling the JNI local reference table.
                JNIEnv.DeleteLocalRef(native_userAgent);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setLiveMaxOffsetMs' and count(parameter)=1 and parameter[1][@type='long']]"
        [global::Android.Runtime.Register("setLiveMaxOffsetMs", "(J)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetLiveMaxOffsetMs(long liveMaxOffsetMs)
        {
            // The millisecond value is sent unchanged as a Java long. For example, 20000 reaches
            // Java as 20000L, and no unit conversion happens on this side. The result is wrapped
            // as the concrete factory type so that calls can be chained.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(liveMaxOffsetMs);
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setLiveMaxOffsetMs.(J)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setLiveMaxSpeed' and count(parameter)=1 and parameter[1][@type='float']]"
        [global::Android.Runtime.Register("setLiveMaxSpeed", "(F)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetLiveMaxSpeed(float maxSpeed)
        {
            // The speed is passed as a Java float, with no range check on this side. Any limits
            // are left to the Java method.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(maxSpeed);
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setLiveMaxSpeed.(F)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setLiveMinOffsetMs' and count(parameter)=1 and parameter[1][@type='long']]"
        [global::Android.Runtime.Register("setLiveMinOffsetMs", "(J)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetLiveMinOffsetMs(long liveMinOffsetMs)
        {
            // Same path as the maximum offset setter. The long millisecond value is passed through
            // as is, and the returned factory is wrapped for chaining.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(liveMinOffsetMs);
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setLiveMinOffsetMs.(J)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setLiveMinSpeed' and count(parameter)=1 and parameter[1][@type='float']]"
        [global::Android.Runtime.Register("setLiveMinSpeed", "(F)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetLiveMinSpeed(float minSpeed)
        {
            // The float is passed straight through to Java with no check on this side. Any check
            // against the maximum speed, if there is one, happens in Java.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(minSpeed);
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setLiveMinSpeed.(F)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setLiveTargetOffsetMs' and count(parameter)=1 and parameter[1][@type='long']]"
        [global::Android.Runtime.Register("setLiveTargetOffsetMs", "(J)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetLiveTargetOffsetMs(long liveTargetOffsetMs)
        {
            // For example, 5000 reaches Java as the long 5000. As with the other live settings, no
            // validation or conversion happens in this wrapper.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(liveTargetOffsetMs);
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setLiveTargetOffsetMs.(J)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setLoadErrorHandlingPolicy' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.LoadErrorHandlingPolicy']]"
        [global::Android.Runtime.Register("setLoadErrorHandlingPolicy", "(Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetLoadErrorHandlingPolicy(global::Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicy loadErrorHandlingPolicy)
        {
            // Passes the policy handle, or Java null when the argument is null. The result is
            // wrapped as the general factory interface, as the JNI signature declares.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((loadErrorHandlingPolicy == null) ? IntPtr.Zero : ((global::Java.Lang.Object)loadErrorHandlingPolicy).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setLoadErrorHandlingPolicy.(Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the policy wrapper alive until the Java setter has returned.
                GC.KeepAlive(loadErrorHandlingPolicy);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/class[@name='DefaultMediaSourceFactory']/method[@name='setStreamKeys' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
        [global::Android.Runtime.Register("setStreamKeys", "(Ljava/util/List;)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory SetStreamKeys(global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Offline.StreamKey> streamKeys)
        {
            // Converts the managed list into a Java list and returns a local reference owned by
            // this method. It is created before the try block so that the `finally` block only
            // deletes a reference that exists.
            IntPtr native_streamKeys = global::Android.Runtime.JavaList<global::Com.Google.Android.Exoplayer2.Offline.StreamKey>.ToLocalJniHandle(streamKeys);
            // The Java list handle is the only argument. The returned factory is wrapped as the
            // concrete type so that calls can be chained.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_streamKeys);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setStreamKeys.(Ljava/util/List;)Lcom/google/android/exoplayer2/source/DefaultMediaSourceFactory;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.DefaultMediaSourceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deletes the Java list's local reference after the call, even when the call
                // throws. The managed list itself is kept alive up to that point.
                JNIEnv.DeleteLocalRef(native_streamKeys);
                GC.KeepAlive(streamKeys);
            }
        }

    }
}
