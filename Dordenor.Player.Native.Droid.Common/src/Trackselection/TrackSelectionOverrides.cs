/*
 * Exposes Java track-selection override objects to C# by forwarding each member through JNI to the
 * Java class named in its Register attribute. The outer set type, its nested Builder and its
 * nested TrackSelectionOverride each keep their own static JniPeerMembers table, which resolves
 * methods, fields and constructors from "name.signature" strings. A typical path is to construct a
 * TrackSelectionOverride from a TrackGroup, optionally with track indices, pass it to a Builder
 * through AddOverride or SetOverrideForType, call Build to get a set, and later query it with
 * GetOverride, copy it with BuildUpon or serialize it with ToBundle. Every Java object coming back
 * arrives as a local JNI reference and is wrapped by GetObject with TransferLocalRef, so the
 * wrapper takes over that reference. Object arguments of methods and constructors are kept
 * reachable with GC.KeepAlive until the Java call has returned.
 */
using Android.Runtime;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Java.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    /// <summary>
    /// A set of {@link TrackSelectionOverride track selection overrides} for different track groups.
    /// </summary>
    [Register("com/google/android/exoplayer2/trackselection/TrackSelectionOverrides", DoNotGenerateAcw = true)]
    public sealed class TrackSelectionOverrides : Java.Lang.Object, IBundleable
    {
        /// <summary>
        /// Reads the Java static CREATOR field on every access rather than caching it; the lookup
        /// string is the field name followed by its JNI type descriptor.
        /// </summary>
        [Register("CREATOR")]
        public static Com.Google.Android.Exoplayer2.IBundleableCreator Creator => Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IBundleableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Lcom/google/android/exoplayer2/Bundleable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Each get crosses JNI again to read the Java static EMPTY field and wrap the object it
        /// holds.
        /// </summary>
        [Register("EMPTY")]
        public static Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides Empty => Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides>(_members.StaticFields.GetObjectValue("EMPTY.Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides;").Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Binds this managed type to the Java class path so every member lookup in the outer class
        /// resolves against that class; the nested types use their own tables bound to the $Builder
        /// and $TrackSelectionOverride class names.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/trackselection/TrackSelectionOverrides", typeof(TrackSelectionOverrides));

        /// <summary>
        /// Raw JNI handle of the bound Java class, taken from the peer table.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference without creating a Java object; transfer says whether
        /// the wrapper takes ownership of that handle.
        /// </summary>
        internal TrackSelectionOverrides(IntPtr javaReference, JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        /// <summary>
        /// Returns a new {@link Builder} initialized with the current {@link TrackSelectionOverrides
        /// overrides}.
        /// </summary>
        [Register("buildUpon", "()Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder BuildUpon()
        {
            // The key is the Java method name joined to its JNI signature; a mismatch with the
            // Java class makes the lookup fail at run time.
            const string __id = "buildUpon.()Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;";
            // No parameters, so no argument array is passed.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            // TransferLocalRef makes the wrapper own the returned local reference; a zero handle,
            // which is how a Java null arrives, becomes a null result.
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("getOverride", "(Lcom/google/android/exoplayer2/source/TrackGroup;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.TrackSelectionOverride GetOverride(global::Com.Google.Android.Exoplayer2.Source.TrackGroup trackGroup)
        {
            try
            {
                // One stack-allocated slot for the single JNI argument; it lives only for the
                // duration of this call.
                var __args = stackalloc JniArgumentValue[1];
                // A null trackGroup is sent as a zero handle, which Java sees as null; what
                // happens then is decided on the Java side.
                __args[0] = new JniArgumentValue((trackGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object)trackGroup).Handle);
                const string __id = "getOverride.(Lcom/google/android/exoplayer2/source/TrackGroup;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride;";
                // Calls getOverride on the Java object behind this wrapper with the group handle
                // placed in the argument slot.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.TrackSelectionOverride>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the managed wrapper reachable until here, so its handle cannot be released
                // while Java is still using the value placed in the argument slot.
                GC.KeepAlive(trackGroup);
            }
        }

        [Register("toBundle", "()Landroid/os/Bundle;", "")]
        public unsafe global::Android.OS.Bundle ToBundle()
        {
            // Key for the Java toBundle method, which takes no arguments and returns an
            // android.os.Bundle.
            const string __id = "toBundle.()Landroid/os/Bundle;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            // The Bundle comes back as a local reference that the new wrapper takes over.
            return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("com/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Peer table bound to the nested Java Builder class, separate from the outer class's
            /// table.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder", typeof(Builder));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used when wrapping a Builder reference that already exists on the Java side.
            /// </summary>
            internal Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(
                javaReference, transfer)
            {
            }

            [Register(".ctor", "()V", "")]
            public unsafe Builder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a Java peer is already attached when the body runs, no second Java instance
                // is created.
                if (Handle != IntPtr.Zero)
                    return;

                // Allocates a Java instance of this object's runtime type for the no-argument
                // constructor signature, without yet running the constructor.
                JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // The handle is attached before FinishCreateInstance so that step runs the Java
                // constructor on the object this wrapper already refers to.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            [Register("addOverride", "(Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;", "")]
            public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder AddOverride(global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.TrackSelectionOverride @override)
            {
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // A null override is passed to Java as a zero handle.
                    __args[0] = new JniArgumentValue((@override == null) ? IntPtr.Zero : ((global::Java.Lang.Object)@override).Handle);
                    const string __id = "addOverride.(Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;";
                    // Calls addOverride on the Java builder with the single override argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    // Wraps whatever builder Java returns, which lets calls be chained.
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Holds the override wrapper until the Java call has finished reading its
                    // handle.
                    GC.KeepAlive(@override);
                }
            }

            [Register("build", "()Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides;", "")]
            public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides Build()
            {
                // Key for the Java build method, which takes no arguments and returns the outer
                // set type.
                const string __id = "build.()Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                // The finished set is wrapped as the outer class, which takes over the returned
                // local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Removes override for the {@link TrackGroup track group}.
            /// </summary>
            [Register("clearOverride", "(Lcom/google/android/exoplayer2/source/TrackGroup;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;", "")]
            public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder ClearOverride(global::Com.Google.Android.Exoplayer2.Source.TrackGroup trackGroup)
            {
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // A null trackGroup is sent to Java as a zero handle.
                    __args[0] = new JniArgumentValue((trackGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object)trackGroup).Handle);
                    const string __id = "clearOverride.(Lcom/google/android/exoplayer2/source/TrackGroup;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;";
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Holds the group wrapper until clearOverride on the Java side has returned.
                    GC.KeepAlive(trackGroup);
                }
            }

            /// <summary>
            /// Removes all existing overrides for the specified track type.
            ///
            /// @param trackType A {@link C} {@code TRACK_TYPE_*} constant.
            /// </summary>
            [Register("clearOverridesOfType", "(I)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;", "")]
            public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder ClearOverridesOfType(int trackType)
            {
                // A plain int needs no handle conversion and nothing to keep alive, so there is no
                // try/finally here.
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(trackType);
                const string __id = "clearOverridesOfType.(I)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;";
                // The single int is passed through the stack slot to clearOverridesOfType, with no
                // range check on this side.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setOverrideForType", "(Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;", "")]
            public unsafe global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder SetOverrideForType(global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.TrackSelectionOverride @override)
            {
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // Same null-to-zero-handle conversion as AddOverride.
                    __args[0] = new JniArgumentValue((@override == null) ? IntPtr.Zero : ((global::Java.Lang.Object)@override).Handle);
                    const string __id = "setOverrideForType.(Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride;)Lcom/google/android/exoplayer2/trackselection/TrackSelectionOverrides$Builder;";
                    // Calls setOverrideForType on the Java builder with the override handle.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Trackselection.TrackSelectionOverrides.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Holds the override wrapper until setOverrideForType has returned.
                    GC.KeepAlive(@override);
                }
            }
        }

        [Register("com/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride", DoNotGenerateAcw = true)]
        public sealed class TrackSelectionOverride : Java.Lang.Object, IBundleable
        {
            /// <summary>
            /// Reads the nested class's own CREATOR static field through this nested table, not the
            /// outer one.
            /// </summary>
            [Register("CREATOR")]
            public static Com.Google.Android.Exoplayer2.IBundleableCreator Creator => Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IBundleableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Lcom/google/android/exoplayer2/Bundleable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);

            /// <summary>
            /// Accesses the Java instance field directly rather than through a getter method, so
            /// reads and writes go straight to the field on each call.
            /// </summary>
            [Register("trackGroup")]
            public global::Com.Google.Android.Exoplayer2.Source.TrackGroup TrackGroup
            {
                get
                {
                    const string __id = "trackGroup.Lcom/google/android/exoplayer2/source/TrackGroup;";
                    // Each read fetches the current field value and wraps it anew.
                    var __v = _members.InstanceFields.GetObjectValue(__id, this);
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.TrackGroup>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
                set
                {
                    const string __id = "trackGroup.Lcom/google/android/exoplayer2/source/TrackGroup;";
                    // The setter makes a fresh local JNI handle for the value; a null value gives
                    // a zero handle and stores null in the field.
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try
                    {
                        // Stores the handle into the trackGroup field of the Java object.
                        _members.InstanceFields.SetValue(__id, this, new JniObjectReference(native_value));
                    }
                    finally
                    {
                        // The local reference is deleted in finally so it is released even when
                        // SetValue throws.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Peer table bound to the nested Java TrackSelectionOverride class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/trackselection/TrackSelectionOverrides$TrackSelectionOverride", typeof(TrackSelectionOverride));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java override reference without running a Java constructor.
            /// </summary>
            internal TrackSelectionOverride(IntPtr javaReference, JniHandleOwnership transfer) : base(
                javaReference, transfer)
            {
            }

            [Register(".ctor", "(Lcom/google/android/exoplayer2/source/TrackGroup;)V", "")]
            public unsafe TrackSelectionOverride(global::Com.Google.Android.Exoplayer2.Source.TrackGroup trackGroup) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation when a Java peer is already attached.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // A null trackGroup goes to the Java constructor as a zero handle.
                    __args[0] = new JniArgumentValue((trackGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object)trackGroup).Handle);
                    // Allocates the Java object for the one-argument constructor signature; the
                    // same argument array is reused at FinishCreateInstance.
                    JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("(Lcom/google/android/exoplayer2/source/TrackGroup;)V", GetType(), __args);
                    SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Lcom/google/android/exoplayer2/source/TrackGroup;)V", this, __args);
                }
                finally
                {
                    // Holds the group wrapper until both construction steps are done.
                    GC.KeepAlive(trackGroup);
                }
            }

            [Register(".ctor", "(Lcom/google/android/exoplayer2/source/TrackGroup;Ljava/util/List;)V", "")]
            public unsafe TrackSelectionOverride(global::Com.Google.Android.Exoplayer2.Source.TrackGroup trackGroup, global::System.Collections.Generic.IList<global::Java.Lang.Integer> trackIndices) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                // Converts the managed index list into a new local handle to a Java List before
                // the try, so the finally can always delete it.
                IntPtr native_trackIndices = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (trackIndices);
                try
                {
                    var __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue((trackGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object)trackGroup).Handle);
                    // The converted list handle, not the managed list, is what Java receives.
                    __args[1] = new JniArgumentValue(native_trackIndices);
                    JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("(Lcom/google/android/exoplayer2/source/TrackGroup;Ljava/util/List;)V", GetType(), __args);
                    SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                    // Runs the two-argument Java constructor on the object allocated above, using
                    // the same arguments.
                    _members.InstanceMethods.FinishCreateInstance("(Lcom/google/android/exoplayer2/source/TrackGroup;Ljava/util/List;)V", this, __args);
                }
                finally
                {
                    // Frees the temporary list handle once the constructor has returned.
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_trackIndices);
                    GC.KeepAlive(trackGroup);
                    // The managed list is also held until here, since the converted handle was
                    // built from it.
                    GC.KeepAlive(trackIndices);
                }
            }

            /// <summary>
            /// Returns track type of the overridden {@link #trackGroup}.
            /// </summary>
            public unsafe int TrackType
            {
                [Register("getTrackType", "()I", "")]
                get
                {
                    const string __id = "getTrackType.()I";
                    // Calls getTrackType and returns the Java int unchanged; nothing is wrapped or
                    // freed.
                    return _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                }
            }

            [Register("toBundle", "()Landroid/os/Bundle;", "")]
            public unsafe global::Android.OS.Bundle ToBundle()
            {
                // Key for this nested class's own toBundle method, resolved through the nested
                // table.
                const string __id = "toBundle.()Landroid/os/Bundle;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                // The returned Bundle's local reference is taken over by the new wrapper.
                return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
