/*
 * Declares C# interfaces bound to Java interfaces of the ExoPlayer library: track selection, ad
 * view provider, data reader, clock, error message provider, handler wrapper and its message. Each
 * member carries a Register attribute giving the Java method name, its JNI signature and a
 * connector string that names a handler getter and an Invoker type in this assembly. Every
 * interface extends IJavaObject, IDisposable and IJavaPeerable, so each implementation is a peer
 * of a Java object and can be released through Dispose. IClock.CreateHandler returns an
 * IHandlerWrapper. That wrapper hands out IHandlerWrapperMessage objects through ObtainMessage,
 * and a message's Target leads back to an IHandlerWrapper.
 */
using System;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2.Trackselection {
	/// <summary>
	/// For a type, Register leaves the signature empty, and the third argument names the Invoker
	/// type that wraps Java objects of this interface when they reach .NET.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/trackselection/TrackSelection", "", "Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker")]
	public interface ITrackSelection : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		global::Com.Google.Android.Exoplayer2.Source.TrackGroup TrackGroup {
			// Register sits on the getter because the Java side has only the method getTrackGroup;
			// "()L...TrackGroup;" means no arguments and an object result.
			[global::Android.Runtime.Register ("getTrackGroup", "()Lcom/google/android/exoplayer2/source/TrackGroup;", "GetGetTrackGroupHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
			get;
		}

		int Type {
			// "()I" means no arguments and a Java int result, which maps to a 32-bit C# int.
			[global::Android.Runtime.Register ("getType", "()I", "GetGetTypeHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
			get;
		}

		/// <summary>
		/// "(I)L...Format;" takes one Java int, so p0 is 32-bit, and it returns a Format object
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("getFormat", "(I)Lcom/google/android/exoplayer2/Format;", "GetGetFormat_IHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Com.Google.Android.Exoplayer2.Format GetFormat (int p0);

		/// <summary>
		/// "(I)I" takes an int and returns an int.
		/// </summary>
		[global::Android.Runtime.Register ("getIndexInTrackGroup", "(I)I", "GetGetIndexInTrackGroup_IHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
		int GetIndexInTrackGroup (int p0);

		/// <summary>
		/// This overload and the next share the Java name indexOf and differ only in their JNI
		/// signatures, one taking a Format and one an int. For that reason, their handler names
		/// carry different suffixes built from the parameter types.
		/// </summary>
		[global::Android.Runtime.Register ("indexOf", "(Lcom/google/android/exoplayer2/Format;)I", "GetIndexOf_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
		int IndexOf (global::Com.Google.Android.Exoplayer2.Format p0);

		[global::Android.Runtime.Register ("indexOf", "(I)I", "GetIndexOf_IHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
		int IndexOf (int p0);

		/// <summary>
		/// Java length() has no get prefix, so it stays a method here, unlike getType above, which
		/// became the Type property.
		/// </summary>
		[global::Android.Runtime.Register ("length", "()I", "GetLengthHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, Dordenor.Player.Native.Droid.Common")]
		int Length ();
	}
}

namespace Com.Google.Android.Exoplayer2.UI {
	/// <summary>
	/// A single-member binding whose only member is the getter below.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/ui/AdViewProvider", "", "Com.Google.Android.Exoplayer2.UI.IAdViewProviderInvoker")]
	public interface IAdViewProvider : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		global::Android.Views.ViewGroup AdViewGroup {
			// "()Landroid/view/ViewGroup;" returns an android.view.ViewGroup, which appears in
			// .NET as Android.Views.ViewGroup.
			[global::Android.Runtime.Register ("getAdViewGroup", "()Landroid/view/ViewGroup;", "GetGetAdViewGroupHandler:Com.Google.Android.Exoplayer2.UI.IAdViewProviderInvoker, Dordenor.Player.Native.Droid.Common")]
			get;
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Upstream {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/DataReader", "", "Com.Google.Android.Exoplayer2.Upstream.IDataReaderInvoker")]
	public interface IDataReader : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// "([BII)I" takes a Java byte array followed by two ints and returns an int. [B is the JNI
		/// code for byte[], so p0 crosses as a Java array and p1 and p2 as 32-bit ints.
		/// </summary>
		[global::Android.Runtime.Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Com.Google.Android.Exoplayer2.Upstream.IDataReaderInvoker, Dordenor.Player.Native.Droid.Common")]
		int Read (byte[] p0, int p1, int p2);
	}
}

namespace Com.Google.Android.Exoplayer2.Util {
	/// <summary>
	/// Bound to the Java Clock interface; CreateHandler is the point where a clock produces the
	/// IHandlerWrapper declared below.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/Clock", "", "Com.Google.Android.Exoplayer2.Util.IClockInvoker")]
	public interface IClock : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// Takes an Android Looper and a Handler.ICallback and returns a HandlerWrapper; in the
		/// signature, $ marks Callback as a type nested inside Handler.
		/// </summary>
		[global::Android.Runtime.Register ("createHandler", "(Landroid/os/Looper;Landroid/os/Handler$Callback;)Lcom/google/android/exoplayer2/util/HandlerWrapper;", "GetCreateHandler_Landroid_os_Looper_Landroid_os_Handler_Callback_Handler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapper CreateHandler (global::Android.OS.Looper p0, global::Android.OS.Handler.ICallback p1);

		/// <summary>
		/// J is the JNI code for a Java long, mapped to a 64-bit C# long; ElapsedRealtime and
		/// UptimeMillis use the same "()J" shape.
		/// </summary>
		[global::Android.Runtime.Register ("currentTimeMillis", "()J", "GetCurrentTimeMillisHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, Dordenor.Player.Native.Droid.Common")]
		long CurrentTimeMillis ();

		[global::Android.Runtime.Register ("elapsedRealtime", "()J", "GetElapsedRealtimeHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, Dordenor.Player.Native.Droid.Common")]
		long ElapsedRealtime ();

		/// <summary>
		/// "()V" means no arguments and no result.
		/// </summary>
		[global::Android.Runtime.Register ("onThreadBlocked", "()V", "GetOnThreadBlockedHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, Dordenor.Player.Native.Droid.Common")]
		void OnThreadBlocked ();

		[global::Android.Runtime.Register ("uptimeMillis", "()J", "GetUptimeMillisHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, Dordenor.Player.Native.Droid.Common")]
		long UptimeMillis ();
	}

	/// <summary>
	/// JavaTypeParameters records the Java generic bound T extends Throwable, but the C# interface
	/// itself is not generic, so the C# compiler does not check that bound.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/ErrorMessageProvider", "", "Com.Google.Android.Exoplayer2.Util.IErrorMessageProviderInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string[] { "T extends java.lang.Throwable" })]
	public interface IErrorMessageProvider : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		// Java erases the generic, so the JNI signature takes java.lang.Throwable while p0 is
		// declared as Java.Lang.Object; callers must pass a Throwable. The method returns an
		// android.util.Pair.
		[global::Android.Runtime.Register ("getErrorMessage", "(Ljava/lang/Throwable;)Landroid/util/Pair;", "GetGetErrorMessage_Ljava_lang_Throwable_Handler:Com.Google.Android.Exoplayer2.Util.IErrorMessageProviderInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Android.Util.Pair GetErrorMessage (global::Java.Lang.Object p0);
	}

	/// <summary>
	/// Bound to the Java HandlerWrapper; ObtainMessage returns messages whose Target refers back to
	/// this interface type.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/HandlerWrapper", "", "Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker")]
	public interface IHandlerWrapper : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		global::Android.OS.Looper Looper {
			[global::Android.Runtime.Register ("getLooper", "()Landroid/os/Looper;", "GetGetLooperHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
			get;
		}

		/// <summary>
		/// "(I)Z" takes an int and returns a Java boolean, which maps to C# bool.
		/// </summary>
		[global::Android.Runtime.Register ("hasMessages", "(I)Z", "GetHasMessages_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool HasMessages (int p0);

		/// <summary>
		/// There are four ObtainMessage overloads, with signatures (I), (III),
		/// (IIILjava/lang/Object;) and (ILjava/lang/Object;). C# picks one at compile time by
		/// argument count and type: ObtainMessage(1, 2, 3) binds to (III), while ObtainMessage(1,
		/// obj) binds to (ILjava/lang/Object;).
		/// </summary>
		[global::Android.Runtime.Register ("obtainMessage", "(I)Lcom/google/android/exoplayer2/util/HandlerWrapper$Message;", "GetObtainMessage_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessage ObtainMessage (int p0);

		[global::Android.Runtime.Register ("obtainMessage", "(III)Lcom/google/android/exoplayer2/util/HandlerWrapper$Message;", "GetObtainMessage_IIIHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessage ObtainMessage (int p0, int p1, int p2);

		/// <summary>
		/// The Java.Lang.Object parameter crosses as a java.lang.Object reference after three ints.
		/// </summary>
		[global::Android.Runtime.Register ("obtainMessage", "(IIILjava/lang/Object;)Lcom/google/android/exoplayer2/util/HandlerWrapper$Message;", "GetObtainMessage_IIILjava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessage ObtainMessage (int p0, int p1, int p2, global::Java.Lang.Object p3);

		[global::Android.Runtime.Register ("obtainMessage", "(ILjava/lang/Object;)Lcom/google/android/exoplayer2/util/HandlerWrapper$Message;", "GetObtainMessage_ILjava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessage ObtainMessage (int p0, global::Java.Lang.Object p1);

		/// <summary>
		/// "(Ljava/lang/Runnable;)Z" takes a Java.Lang.IRunnable and returns a boolean;
		/// PostAtFrontOfQueue has the same shape.
		/// </summary>
		[global::Android.Runtime.Register ("post", "(Ljava/lang/Runnable;)Z", "GetPost_Ljava_lang_Runnable_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool Post (global::Java.Lang.IRunnable p0);

		[global::Android.Runtime.Register ("postAtFrontOfQueue", "(Ljava/lang/Runnable;)Z", "GetPostAtFrontOfQueue_Ljava_lang_Runnable_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool PostAtFrontOfQueue (global::Java.Lang.IRunnable p0);

		/// <summary>
		/// Unlike the int delay in SendEmptyMessageDelayed, p1 here is J, a 64-bit long.
		/// </summary>
		[global::Android.Runtime.Register ("postDelayed", "(Ljava/lang/Runnable;J)Z", "GetPostDelayed_Ljava_lang_Runnable_JHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool PostDelayed (global::Java.Lang.IRunnable p0, long p1);

		/// <summary>
		/// The argument is a plain java.lang.Object reference, and the method returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("removeCallbacksAndMessages", "(Ljava/lang/Object;)V", "GetRemoveCallbacksAndMessages_Ljava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		void RemoveCallbacksAndMessages (global::Java.Lang.Object p0);

		[global::Android.Runtime.Register ("removeMessages", "(I)V", "GetRemoveMessages_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		void RemoveMessages (int p0);

		[global::Android.Runtime.Register ("sendEmptyMessage", "(I)Z", "GetSendEmptyMessage_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool SendEmptyMessage (int p0);

		/// <summary>
		/// "(IJ)Z" gives p1 as a 64-bit long.
		/// </summary>
		[global::Android.Runtime.Register ("sendEmptyMessageAtTime", "(IJ)Z", "GetSendEmptyMessageAtTime_IJHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool SendEmptyMessageAtTime (int p0, long p1);

		/// <summary>
		/// "(II)Z" makes p1 a 32-bit int, so a delay above 2147483647 cannot be passed here, while
		/// SendEmptyMessageAtTime above takes a long.
		/// </summary>
		[global::Android.Runtime.Register ("sendEmptyMessageDelayed", "(II)Z", "GetSendEmptyMessageDelayed_IIHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool SendEmptyMessageDelayed (int p0, int p1);

		/// <summary>
		/// The nested Java type HandlerWrapper$Message keeps its $ form in the signature but
		/// appears in C# as IHandlerWrapperMessage.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessageAtFrontOfQueue", "(Lcom/google/android/exoplayer2/util/HandlerWrapper$Message;)Z", "GetSendMessageAtFrontOfQueue_Lcom_google_android_exoplayer2_util_HandlerWrapper_Message_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, Dordenor.Player.Native.Droid.Common")]
		bool SendMessageAtFrontOfQueue (global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessage p0);
	}

	/// <summary>
	/// Binds the nested Java interface HandlerWrapper.Message under the flattened name
	/// IHandlerWrapperMessage.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/HandlerWrapper$Message", "", "Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessageInvoker")]
	public interface IHandlerWrapperMessage : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		global::Com.Google.Android.Exoplayer2.Util.IHandlerWrapper Target {
			// Returns the HandlerWrapper, so this interface and IHandlerWrapper each name the
			// other's type.
			[global::Android.Runtime.Register ("getTarget", "()Lcom/google/android/exoplayer2/util/HandlerWrapper;", "GetGetTargetHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessageInvoker, Dordenor.Player.Native.Droid.Common")]
			get;
		}

		/// <summary>
		/// "()V" means no arguments and no result.
		/// </summary>
		[global::Android.Runtime.Register ("sendToTarget", "()V", "GetSendToTargetHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperMessageInvoker, Dordenor.Player.Native.Droid.Common")]
		void SendToTarget ();
	}
}
