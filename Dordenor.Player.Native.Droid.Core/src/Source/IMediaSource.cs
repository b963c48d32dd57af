/*
 * Binds the Java MediaSource type from ExoPlayer for C#. A player drives this source through a
 * caller object. PrepareSource, Enable, Disable and ReleaseSource all take the same
 * IMediaSourceMediaSourceCaller type, whose OnSourceInfoRefreshed receives this source and a
 * Timeline, so a single caller can be passed through all of these calls. PrepareSource also takes
 * an ITransferListener. ReleasePeriod takes an IMediaPeriod. Event listeners and DRM event
 * listeners are added with an Android Handler but removed by the listener alone, so the Handler is
 * supplied only when a listener is added.
 */
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']"
[Register ("com/google/android/exoplayer2/source/MediaSource", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker")]
	public partial interface IMediaSource : IJavaObject {


		/// <summary>
		/// This is the only property, read-only and bound to getMediaItem with a descriptor that
		/// takes no arguments and returns the bound MediaItem class. It is the same MediaItem type
		/// that IMediaSourceFactory.CreateMediaSource takes. You can rename the C# property, but
		/// the first Register argument must stay getMediaItem, and the connector name must match a
		/// handler on IMediaSourceInvoker.
		/// </summary>
		global::Com.Google.Android.Exoplayer2.MediaItem MediaItem {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='getMediaItem' and count(parameter)=0]"
			[Register ("getMediaItem", "()Lcom/google/android/exoplayer2/MediaItem;", "GetGetMediaItemHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='addDrmEventListener' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='com.google.android.exoplayer2.drm.DrmSessionEventListener']]"
		[Register ("addDrmEventListener", "(Landroid/os/Handler;Lcom/google/android/exoplayer2/drm/DrmSessionEventListener;)V", "GetAddDrmEventListener_Landroid_os_Handler_Lcom_google_android_exoplayer2_drm_DrmSessionEventListener_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void AddDrmEventListener (global::Android.OS.Handler p0, global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionEventListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='addEventListener' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='com.google.android.exoplayer2.source.MediaSourceEventListener']]"
		[Register ("addEventListener", "(Landroid/os/Handler;Lcom/google/android/exoplayer2/source/MediaSourceEventListener;)V", "GetAddEventListener_Landroid_os_Handler_Lcom_google_android_exoplayer2_source_MediaSourceEventListener_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void AddEventListener (global::Android.OS.Handler p0, global::Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='disable' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource.MediaSourceCaller']]"
		[Register ("disable", "(Lcom/google/android/exoplayer2/source/MediaSource$MediaSourceCaller;)V", "GetDisable_Lcom_google_android_exoplayer2_source_MediaSource_MediaSourceCaller_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void Disable (global::Com.Google.Android.Exoplayer2.Source.IMediaSourceMediaSourceCaller p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='enable' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource.MediaSourceCaller']]"
		[Register ("enable", "(Lcom/google/android/exoplayer2/source/MediaSource$MediaSourceCaller;)V", "GetEnable_Lcom_google_android_exoplayer2_source_MediaSource_MediaSourceCaller_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void Enable (global::Com.Google.Android.Exoplayer2.Source.IMediaSourceMediaSourceCaller p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='maybeThrowSourceInfoRefreshError' and count(parameter)=0]"
		[Register ("maybeThrowSourceInfoRefreshError", "()V", "GetMaybeThrowSourceInfoRefreshErrorHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void MaybeThrowSourceInfoRefreshError ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='prepareSource' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource.MediaSourceCaller'] and parameter[2][@type='com.google.android.exoplayer2.upstream.TransferListener']]"
		[Register ("prepareSource", "(Lcom/google/android/exoplayer2/source/MediaSource$MediaSourceCaller;Lcom/google/android/exoplayer2/upstream/TransferListener;)V", "GetPrepareSource_Lcom_google_android_exoplayer2_source_MediaSource_MediaSourceCaller_Lcom_google_android_exoplayer2_upstream_TransferListener_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void PrepareSource (global::Com.Google.Android.Exoplayer2.Source.IMediaSourceMediaSourceCaller p0, global::Com.Google.Android.Exoplayer2.Upstream.ITransferListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='releasePeriod' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.MediaPeriod']]"
		[Register ("releasePeriod", "(Lcom/google/android/exoplayer2/source/MediaPeriod;)V", "GetReleasePeriod_Lcom_google_android_exoplayer2_source_MediaPeriod_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void ReleasePeriod (global::Com.Google.Android.Exoplayer2.Source.IMediaPeriod p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='releaseSource' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource.MediaSourceCaller']]"
		[Register ("releaseSource", "(Lcom/google/android/exoplayer2/source/MediaSource$MediaSourceCaller;)V", "GetReleaseSource_Lcom_google_android_exoplayer2_source_MediaSource_MediaSourceCaller_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void ReleaseSource (global::Com.Google.Android.Exoplayer2.Source.IMediaSourceMediaSourceCaller p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='removeDrmEventListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionEventListener']]"
		[Register ("removeDrmEventListener", "(Lcom/google/android/exoplayer2/drm/DrmSessionEventListener;)V", "GetRemoveDrmEventListener_Lcom_google_android_exoplayer2_drm_DrmSessionEventListener_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void RemoveDrmEventListener (global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionEventListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSource']/method[@name='removeEventListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSourceEventListener']]"
		[Register ("removeEventListener", "(Lcom/google/android/exoplayer2/source/MediaSourceEventListener;)V", "GetRemoveEventListener_Lcom_google_android_exoplayer2_source_MediaSourceEventListener_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, Dordenor.Player.Native.Droid.Core")]
		void RemoveEventListener (global::Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListener p0);

	}
}
