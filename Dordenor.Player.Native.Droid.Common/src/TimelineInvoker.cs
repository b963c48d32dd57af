/*
 * Lets managed code call an abstract Java Timeline object whose concrete Java class has no managed
 * counterpart of its own. Each member packs its arguments into a stack-allocated JNI argument
 * array and dispatches by name and signature through the shared _members table, so the Java
 * object's own override runs. Any returned object reference is wrapped as a managed peer. Object
 * arguments are kept reachable until the Java call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2
{
    [Register("com/google/android/exoplayer2/Timeline", DoNotGenerateAcw = true)]
    internal class TimelineInvoker : Timeline
    {
        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this peer takes over, copies
        /// or leaves the reference passed in.
        /// </summary>
        public TimelineInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns TimelineInvoker, the managed type recorded in _members.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Each read makes a fresh JNI call, so the count is never cached and reflects the Java
        /// timeline at the moment of the call.
        /// </summary>
        public override unsafe int PeriodCount
        {
            [Register("getPeriodCount", "()I", "GetGetPeriodCountHandler")]
            get { return _members.InstanceMethods.InvokeAbstractInt32Method("getPeriodCount.()I", this, null); }
        }

        public override unsafe int WindowCount
        {
            [Register("getWindowCount", "()I", "GetGetWindowCountHandler")]
            get { return _members.InstanceMethods.InvokeAbstractInt32Method("getWindowCount.()I", this, null); }
        }

        [Register("getIndexOfPeriod", "(Ljava/lang/Object;)I", "GetGetIndexOfPeriod_Ljava_lang_Object_Handler")]
        public override unsafe int GetIndexOfPeriod(Java.Lang.Object p0)
        {
            try
            {
                JniArgumentValue* parms = stackalloc JniArgumentValue[1];
                // A null argument is sent as a zero handle, which JNI delivers to Java as null.
                parms[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.InstanceMethods.InvokeAbstractInt32Method("getIndexOfPeriod.(Ljava/lang/Object;)I", this, parms);
            }
            finally
            {
                // Keeps p0 reachable until the Java call has returned, so its peer cannot be
                // collected and its handle released while Java still uses it.
                GC.KeepAlive(p0);
            }
        }

        [Register("getPeriod", "(ILcom/google/android/exoplayer2/Timeline$Period;Z)Lcom/google/android/exoplayer2/Timeline$Period;", "GetGetPeriod_ILcom_google_android_exoplayer2_Timeline_Period_ZHandler")]
        public override unsafe Timeline.Period GetPeriod(int p0, Timeline.Period p1, bool p2)
        {
            try
            {
                JniArgumentValue* parms = stackalloc JniArgumentValue[3];
                parms[0] = new JniArgumentValue(p0);
                parms[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : p1.Handle);
                parms[2] = new JniArgumentValue(p2);
                JniObjectReference objectReference = _members.InstanceMethods.InvokeAbstractObjectMethod("getPeriod.(ILcom/google/android/exoplayer2/Timeline$Period;Z)Lcom/google/android/exoplayer2/Timeline$Period;", this, parms);
                // TransferLocalRef makes the returned wrapper own the local reference produced by
                // the call, so no explicit delete is needed here.
                return Java.Lang.Object.GetObject<Timeline.Period>(objectReference.Handle, JniHandleOwnership.TransferLocalRef);

            }
            finally
            {
                // Only p1 needs keeping alive; p0 and p2 are plain values copied into the argument
                // array.
                GC.KeepAlive(p1);
            }
        }

        [Register("getUidOfPeriod", "(I)Ljava/lang/Object;", "GetGetUidOfPeriod_IHandler")]
        public override unsafe Java.Lang.Object GetUidOfPeriod(int p0)
        {
            // No try/finally is needed here because the only argument is an int, with no peer to
            // keep alive.
            JniArgumentValue* parms = stackalloc JniArgumentValue[1];
            parms[0] = new JniArgumentValue(p0);
            return Java.Lang.Object.GetObject<Java.Lang.Object>(_members.InstanceMethods.InvokeAbstractObjectMethod("getUidOfPeriod.(I)Ljava/lang/Object;", this, parms).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("getWindow", "(ILcom/google/android/exoplayer2/Timeline$Window;J)Lcom/google/android/exoplayer2/Timeline$Window;", "GetGetWindow_ILcom_google_android_exoplayer2_Timeline_Window_JHandler")]
        public override unsafe Timeline.Window GetWindow(int p0, Timeline.Window p1, long p2)
        {
            try
            {
                JniArgumentValue* parms = stackalloc JniArgumentValue[3];
                parms[0] = new JniArgumentValue(p0);
                parms[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : p1.Handle);
                parms[2] = new JniArgumentValue(p2);
                JniObjectReference objectReference = _members.InstanceMethods.InvokeAbstractObjectMethod("getWindow.(ILcom/google/android/exoplayer2/Timeline$Window;J)Lcom/google/android/exoplayer2/Timeline$Window;", this, parms);
                return Java.Lang.Object.GetObject<Timeline.Window>(objectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p1);
            }
        }

       /// <summary>
       /// Looks up members on the Java Timeline class while recording TimelineInvoker as the
       /// managed peer type; every member above names its target through it as "name.signature".
       /// </summary>
       private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/google/android/exoplayer2/Timeline", typeof(TimelineInvoker));
    }

}
