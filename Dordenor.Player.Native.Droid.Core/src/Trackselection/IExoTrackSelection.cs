namespace Com.Google.Android.Exoplayer2.Trackselection {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/trackselection/ExoTrackSelection", "", "Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker")]
	public partial interface IExoTrackSelection : global::Com.Google.Android.Exoplayer2.Trackselection.ITrackSelection {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='getSelectedFormat' and count(parameter)=0]"
		global::Com.Google.Android.Exoplayer2.Format SelectedFormat {
			// Java exposes this as the getter getSelectedFormat, so the Register attribute goes on
			// the get accessor, not the property. The descriptor
			// "()Lcom/google/android/exoplayer2/Format;" must match the Java return type exactly,
			// or the JNI method lookup fails at runtime.
			[global::Android.Runtime.Register ("getSelectedFormat", "()Lcom/google/android/exoplayer2/Format;", "GetGetSelectedFormatHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='getSelectedIndex' and count(parameter)=0]"
		int SelectedIndex {
			// The connector names a handler method, the Invoker type and the assembly
			// Dordenor.Player.Native.Droid.Core. Renaming the assembly or the Invoker without
			// updating every connector string breaks callbacks from Java into managed
			// implementations.
			[global::Android.Runtime.Register ("getSelectedIndex", "()I", "GetGetSelectedIndexHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='getSelectedIndexInTrackGroup' and count(parameter)=0]"
		int SelectedIndexInTrackGroup {
			// Here "()I" is the JNI descriptor for a Java int returning no arguments, which maps
			// onto the C# int. Widening the C# type to long would no longer match the descriptor.
			[global::Android.Runtime.Register ("getSelectedIndexInTrackGroup", "()I", "GetGetSelectedIndexInTrackGroupHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='getSelectionData' and count(parameter)=0]"
		global::Java.Lang.Object SelectionData {
			// The Java signature returns java.lang.Object, so the binding can only expose
			// Java.Lang.Object. Callers must cast the result themselves, and a null from Java
			// arrives as a null reference.
			[global::Android.Runtime.Register ("getSelectionData", "()Ljava/lang/Object;", "GetGetSelectionDataHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='getSelectionReason' and count(parameter)=0]"
		int SelectionReason {
			// The reason is a raw Java int with no enum mapping in this binding. Managed code
			// should compare it against the engine's constants rather than assume a fixed range.
			[global::Android.Runtime.Register ("getSelectionReason", "()I", "GetGetSelectionReasonHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='blacklist' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("blacklist", "(IJ)Z", "GetBlacklist_IJHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		bool Blacklist (int p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='disable' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disable", "()V", "GetDisableHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		void Disable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='enable' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enable", "()V", "GetEnableHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		void Enable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='evaluateQueueSize' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.util.List&lt;? extends com.google.android.exoplayer2.source.chunk.MediaChunk&gt;']]"
		[global::Android.Runtime.Register ("evaluateQueueSize", "(JLjava/util/List;)I", "GetEvaluateQueueSize_JLjava_util_List_Handler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		int EvaluateQueueSize (long p0, global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Source.Chunk.MediaChunk> p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='isBlacklisted' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("isBlacklisted", "(IJ)Z", "GetIsBlacklisted_IJHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		bool IsBlacklisted (int p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='onPlaybackSpeed' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("onPlaybackSpeed", "(F)V", "GetOnPlaybackSpeed_FHandler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnPlaybackSpeed (float p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='ExoTrackSelection']/method[@name='updateSelectedTrack' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='java.util.List&lt;? extends com.google.android.exoplayer2.source.chunk.MediaChunk&gt;'] and parameter[5][@type='com.google.android.exoplayer2.source.chunk.MediaChunkIterator[]']]"
		[global::Android.Runtime.Register ("updateSelectedTrack", "(JJJLjava/util/List;[Lcom/google/android/exoplayer2/source/chunk/MediaChunkIterator;)V", "GetUpdateSelectedTrack_JJJLjava_util_List_arrayLcom_google_android_exoplayer2_source_chunk_MediaChunkIterator_Handler:Com.Google.Android.Exoplayer2.Trackselection.IExoTrackSelectionInvoker, Dordenor.Player.Native.Droid.Core")]
		void UpdateSelectedTrack (long p0, long p1, long p2, global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Source.Chunk.MediaChunk> p3, global::Com.Google.Android.Exoplayer2.Source.Chunk.IMediaChunkIterator[] p4);

	}
}
