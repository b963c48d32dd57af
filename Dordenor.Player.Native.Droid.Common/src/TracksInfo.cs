/*
 * Exposes the Java TracksInfo class and its nested TrackGroupInfo to managed code as peers of
 * their Java objects. Neither type holds managed state: every property and method forwards through
 * a static _members table to the Java object by name and JNI signature, and returned objects are
 * wrapped with ownership of the local reference. The constructors create the Java object, bind
 * this peer to its handle, then finish construction, converting lists and arrays into temporary
 * JNI references that are freed afterwards. A TracksInfo is built from a list of TrackGroupInfo
 * instances, and both can be turned into an Android Bundle.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
    [Register("com/google/android/exoplayer2/TracksInfo", DoNotGenerateAcw = true)]
    public sealed class TracksInfo : Java.Lang.Object, IBundleable
    {
        /// <summary>
        /// Reads the static CREATOR field on every access, so each call wraps a fresh local
        /// reference rather than returning a cached instance.
        /// </summary>
        [Register("CREATOR")]
        public static IBundleableCreator Creator => GetObject<IBundleableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Lcom/google/android/exoplayer2/Bundleable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Re-read from the Java static field on each access, as with Creator.
        /// </summary>
        [Register("EMPTY")]
        public static TracksInfo Empty => GetObject<TracksInfo>(_members.StaticFields.GetObjectValue("EMPTY.Lcom/google/android/exoplayer2/TracksInfo;").Handle, JniHandleOwnership.TransferLocalRef);
        /// <summary>
        /// Hides the base member of the same name with the JNI class handle for TracksInfo taken
        /// from _members.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when Java hands back an existing TracksInfo; wraps that reference instead of
        /// creating a new Java object.
        /// </summary>
        internal TracksInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Ljava/util/List;)V", "")]
        public unsafe TracksInfo(System.Collections.Generic.IList<Com.Google.Android.Exoplayer2.TracksInfo.TrackGroupInfo> trackGroupInfos) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base constructor leaves the handle empty; if one is already set, a Java object
            // is bound to this peer, so the constructor returns without creating a second one.
            if (((Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            // Builds a Java list from trackGroupInfos as a local JNI reference; it must stay valid
            // until the Java constructor returns and is deleted in the finally block.
            IntPtr intPtr = JavaList<TrackGroupInfo>.ToLocalJniHandle(trackGroupInfos);
            try
            {
                JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
                jniArgumentValue[0] = new JniArgumentValue(intPtr);
                // Creation runs in three steps: StartCreateInstance yields the new Java object's
                // reference, SetHandle binds this peer to it with ownership of that local
                // reference, and FinishCreateInstance completes construction against this peer,
                // which is why the handle must be set between the two.
                JniObjectReference jniObjectReference = _members.InstanceMethods.StartCreateInstance("(Ljava/util/List;)V", ((global::System.Object)this).GetType(), jniArgumentValue);
                base.SetHandle(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/util/List;)V", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
            }
            finally
            {
                // Runs even if construction throws, so the temporary list reference is always
                // released; the managed list is kept reachable until this point.
                JNIEnv.DeleteLocalRef(intPtr);
                GC.KeepAlive(trackGroupInfos);
            }
        }

        [Register("isTypeSelected", "(I)Z", "")]
        public unsafe bool IsTypeSelected(int trackType)
        {
            // Each call crosses into Java with trackType passed as is; no managed check is made on
            // its value.
            JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
            jniArgumentValue[0] = new JniArgumentValue(trackType);
            return _members.InstanceMethods.InvokeAbstractBooleanMethod("isTypeSelected.(I)Z", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
        }

        [Register("isTypeSupportedOrEmpty", "(I)Z", "")]
        public unsafe bool IsTypeSupportedOrEmpty(int trackType)
        {
            JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
            jniArgumentValue[0] = new JniArgumentValue(trackType);
            return _members.InstanceMethods.InvokeAbstractBooleanMethod("isTypeSupportedOrEmpty.(I)Z", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
        }

        /// <summary>
        /// Returns a new Bundle wrapper that owns the local reference from the call.
        /// </summary>
        [Register("toBundle", "()Landroid/os/Bundle;", "")]
        public unsafe global::Android.OS.Bundle ToBundle()
        {
            return (global::Android.OS.Bundle)Java.Lang.Object.GetObject<global::Android.OS.Bundle>(_members.InstanceMethods.InvokeAbstractObjectMethod("toBundle.()Landroid/os/Bundle;", (Java.Interop.IJavaPeerable)this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Peer for one track group's state; like the outer class, every read goes to the Java
        /// object and nothing is cached on the managed side.
        /// </summary>
        [Register("com/google/android/exoplayer2/TracksInfo$TrackGroupInfo", DoNotGenerateAcw = true)]
        public sealed class TrackGroupInfo : Java.Lang.Object, IBundleable
        {
            [Register("CREATOR")]
            public static IBundleableCreator Creator => GetObject<IBundleableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Lcom/google/android/exoplayer2/Bundleable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            internal TrackGroupInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "(Lcom/google/android/exoplayer2/source/TrackGroup;[II[Z)V", "")]
            public unsafe TrackGroupInfo(Com.Google.Android.Exoplayer2.Source.TrackGroup trackGroup, int[] trackSupport, int trackType, bool[] tracksSelected) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns early when this peer already has a Java object, as in the outer
                // constructor.
                if (((Java.Lang.Object)this).Handle != IntPtr.Zero)
                    return;

                // Creates Java int[] and boolean[] arrays from the managed ones as local
                // references to pass to the constructor.
                IntPtr intPtr2 = JNIEnv.NewArray(trackSupport);
                IntPtr intPtr4 = JNIEnv.NewArray(tracksSelected);
                try
                {
                    JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[4];
                    // A null trackGroup is passed to Java as null.
                    jniArgumentValue[0] = new JniArgumentValue((object)trackGroup == null ? IntPtr.Zero : trackGroup.Handle);
                    jniArgumentValue[1] = new JniArgumentValue(intPtr2);
                    jniArgumentValue[2] = new JniArgumentValue(trackType);
                    jniArgumentValue[3] = new JniArgumentValue(intPtr4);
                    // Same start, bind, finish order as the TracksInfo constructor; SetHandle must
                    // come before FinishCreateInstance.
                    JniObjectReference jniObjectReference = _members.InstanceMethods.StartCreateInstance("(Lcom/google/android/exoplayer2/source/TrackGroup;[II[Z)V", ((global::System.Object)this).GetType(), jniArgumentValue);
                    base.SetHandle(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Lcom/google/android/exoplayer2/source/TrackGroup;[II[Z)V", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
                }
                finally
                {
                    // After the call, each Java array is copied back into its managed array, so
                    // any change the Java side made is visible to the caller, and then its local
                    // reference is deleted; a null managed array skips both steps.
                    if (trackSupport != null)
                    {
                        JNIEnv.CopyArray(intPtr2, trackSupport);
                        JNIEnv.DeleteLocalRef(intPtr2);
                    }
                    if (tracksSelected != null)
                    {
                        JNIEnv.CopyArray(intPtr4, tracksSelected);
                        JNIEnv.DeleteLocalRef(intPtr4);
                    }
                    // Keeps all three arguments reachable until the Java constructor and the
                    // copies back are done.
                    GC.KeepAlive(trackGroup);
                    GC.KeepAlive(trackSupport);
                    GC.KeepAlive(tracksSelected);
                }
            }

            public unsafe bool IsSelected
            {
                [Register("isSelected", "()Z", "")]
                get
                {
                    // Each read is a separate JNI call to the Java object.
                    return _members.InstanceMethods.InvokeAbstractBooleanMethod("isSelected.()Z", (Java.Interop.IJavaPeerable)this, null);
                }
            }

            public unsafe bool IsSupported
            {
                [Register("isSupported", "()Z", "")]
                get
                {
                    return _members.InstanceMethods.InvokeAbstractBooleanMethod("isSupported.()Z", (Java.Interop.IJavaPeerable)this, null);
                }
            }

            public unsafe Com.Google.Android.Exoplayer2.Source.TrackGroup TrackGroup
            {
                [Register("getTrackGroup", "()Lcom/google/android/exoplayer2/source/TrackGroup;", "")]
                get
                {
                    // Returns a wrapper that owns the local reference from the call.
                    return (Com.Google.Android.Exoplayer2.Source.TrackGroup)Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.Source.TrackGroup>(_members.InstanceMethods.InvokeAbstractObjectMethod("getTrackGroup.()Lcom/google/android/exoplayer2/source/TrackGroup;", (Java.Interop.IJavaPeerable)this, null).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            public unsafe int TrackType
            {
                [Register("getTrackType", "()I", "")]
                get
                {
                    return _members.InstanceMethods.InvokeAbstractInt32Method("getTrackType.()I", (Java.Interop.IJavaPeerable)this, null);
                }
            }

            [Register("getTrackSupport", "(I)I", "")]
            public unsafe int GetTrackSupport(int trackIndex)
            {
                // trackIndex is passed without any managed range check; bounds are left to the
                // Java method.
                JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
                jniArgumentValue[0] = new JniArgumentValue(trackIndex);
                return _members.InstanceMethods.InvokeAbstractInt32Method("getTrackSupport.(I)I", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
            }

            [Register("isTrackSelected", "(I)Z", "")]
            public unsafe bool IsTrackSelected(int trackIndex)
            {
                JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
                jniArgumentValue[0] = new JniArgumentValue(trackIndex);
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("isTrackSelected.(I)Z", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
            }

            [Register("isTrackSupported", "(I)Z", "")]
            public unsafe bool IsTrackSupported(int trackIndex)
            {
                JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
                jniArgumentValue[0] = new JniArgumentValue(trackIndex);
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("isTrackSupported.(I)Z", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
            }

            [Register("toBundle", "()Landroid/os/Bundle;", "")]
            public unsafe global::Android.OS.Bundle ToBundle()
            {
                return (global::Android.OS.Bundle)Java.Lang.Object.GetObject<global::Android.OS.Bundle>(_members.InstanceMethods.InvokeAbstractObjectMethod("toBundle.()Landroid/os/Bundle;", (Java.Interop.IJavaPeerable)this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Member table for the nested Java class, separate from the outer class's _members,
            /// which this declaration hides inside TrackGroupInfo.
            /// </summary>
            private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/TracksInfo$TrackGroupInfo", typeof(TracksInfo.TrackGroupInfo));
        }

        /// <summary>
        /// Member table for TracksInfo shared by all outer members; the constructor, static fields
        /// and methods locate their Java targets through it by name and signature.
        /// </summary>
        private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/TracksInfo", typeof(TracksInfo));
    }

}
