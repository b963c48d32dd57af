/*
 * Gives managed code a peer of the Java ColorInfo class, whose three int color fields and HDR
 * static info byte array are read and written directly on the Java object through JNI field
 * access. The constructor builds the Java object from those four values, two static methods map
 * numeric codes to color space and transfer values in Java, and ToBundle serializes the object.
 * Nothing is stored on the managed side, so each property access crosses into Java.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Runtime;
using Java.Interop;
using Com.Google.Android.Exoplayer2.Video;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2.Video
{
    [Register("com/google/android/exoplayer2/video/ColorInfo", DoNotGenerateAcw = true)]
    public sealed class ColorInfo : Java.Lang.Object, IBundleable
    {
        [Register("CREATOR")]
        public static IBundleableCreator Creator => GetObject<IBundleableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Lcom/google/android/exoplayer2/Bundleable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);

        [Register("colorRange")]
        public int ColorRange
        {
            // Reads the Java int field directly rather than calling a getter; the setter writes
            // the field with no validation in between.
            get { return _members.InstanceFields.GetInt32Value("colorRange.I", (IJavaPeerable)this); }
            set { _members.InstanceFields.SetValue("colorRange.I", (IJavaPeerable)this, value); }
        }

        [Register("colorSpace")]
        public int ColorSpace
        {
            get { return _members.InstanceFields.GetInt32Value("colorSpace.I", (IJavaPeerable)this); }
            set { _members.InstanceFields.SetValue("colorSpace.I", (IJavaPeerable)this, value); }
        }

        [Register("colorTransfer")]
        public int ColorTransfer
        {
            get { return _members.InstanceFields.GetInt32Value("colorTransfer.I", (IJavaPeerable)this); }
            set { _members.InstanceFields.SetValue("colorTransfer.I", (IJavaPeerable)this, value); }
        }

        [Register("hdrStaticInfo")]
        public IList<byte> HdrStaticInfo
        {
            // Reads the Java byte[] field and wraps its reference, passing ownership of that local
            // reference to the returned list.
            get { return JavaArray<byte>.FromJniHandle(_members.InstanceFields.GetObjectValue("hdrStaticInfo.[B", (IJavaPeerable)this).Handle, JniHandleOwnership.TransferLocalRef); }
            set
            {
                // Converts the managed list into a Java byte array as a local reference; once
                // stored in the field the Java object holds its own reference, so the local one is
                // deleted in the finally block even if SetValue throws.
                IntPtr intPtr = JavaArray<byte>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("hdrStaticInfo.[B", (IJavaPeerable)this, new JniObjectReference(intPtr));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(intPtr);
                }
            }
        }

        /// <summary>
        /// Hides the base member of the same name with the JNI class handle for ColorInfo taken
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
        /// Wraps an existing Java ColorInfo reference without constructing a new Java object.
        /// </summary>
        internal ColorInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(III[B)V", "")]
        public unsafe ColorInfo(int colorSpace, int colorRange, int colorTransfer, byte[] hdrStaticInfo) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If the peer already has a handle, a Java object is bound to it and none is created.
            if (((Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            // Makes a Java byte[] from hdrStaticInfo as a local reference for the constructor
            // argument.
            IntPtr intPtr2 = JNIEnv.NewArray(hdrStaticInfo);
            try
            {
                JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[4];
                // Argument order is colorSpace, colorRange, colorTransfer, matching the Java
                // signature (III[B)V, not the order of the properties above.
                jniArgumentValue[0] = new JniArgumentValue(colorSpace);
                jniArgumentValue[1] = new JniArgumentValue(colorRange);
                jniArgumentValue[2] = new JniArgumentValue(colorTransfer);
                jniArgumentValue[3] = new JniArgumentValue(intPtr2);
                // SetHandle must bind this peer before FinishCreateInstance, which completes
                // construction against it.
                Java.Interop.JniObjectReference jniObjectReference = _members.InstanceMethods.StartCreateInstance("(III[B)V", ((global::System.Object)this).GetType(), jniArgumentValue);
                base.SetHandle(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(III[B)V", (Java.Interop.IJavaPeerable)this, jniArgumentValue);
            }
            finally
            {
                if (hdrStaticInfo != null)
                {
                    // Copies the Java array back into hdrStaticInfo and deletes the local
                    // reference; when hdrStaticInfo is null both steps are skipped.
                    JNIEnv.CopyArray(intPtr2, hdrStaticInfo);
                    JNIEnv.DeleteLocalRef(intPtr2);
                }

                global::System.GC.KeepAlive((object)hdrStaticInfo);
            }
        }

        [Register("isoColorPrimariesToColorSpace", "(I)I", "")]
        public static unsafe int IsoColorPrimariesToColorSpace(int isoColorPrimaries)
        {
            // Static call on the Java class with no instance; the mapping itself is done entirely
            // by the Java method.
            JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
            jniArgumentValue[0] = new JniArgumentValue(isoColorPrimaries);
            return (int)ColorInfo._members.StaticMethods.InvokeInt32Method("isoColorPrimariesToColorSpace.(I)I", jniArgumentValue);
         }

        [Register("isoTransferCharacteristicsToColorTransfer", "(I)I", "")]
        public static unsafe int IsoTransferCharacteristicsToColorTransfer(int isoTransferCharacteristics)
        {
            JniArgumentValue* jniArgumentValue = stackalloc JniArgumentValue[1];
            jniArgumentValue[0] = new JniArgumentValue(isoTransferCharacteristics);
            return (int)ColorInfo._members.StaticMethods.InvokeInt32Method("isoTransferCharacteristicsToColorTransfer.(I)I", jniArgumentValue);
        }

        [Register("toBundle", "()Landroid/os/Bundle;", "")]
        public unsafe global::Android.OS.Bundle ToBundle()
        {
            // Returns a new Bundle wrapper that owns the local reference from the call.
            return (global::Android.OS.Bundle)Java.Lang.Object.GetObject<global::Android.OS.Bundle>(_members.InstanceMethods.InvokeAbstractObjectMethod("toBundle.()Landroid/os/Bundle;", (Java.Interop.IJavaPeerable)this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Member table for ColorInfo through which every field, constructor and method above finds
        /// its Java target by name and signature.
        /// </summary>
        private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/video/ColorInfo", typeof(ColorInfo));
    }
}
