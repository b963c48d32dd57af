using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']"
[Register ("com/google/android/exoplayer2/source/MediaSourceFactory", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker")]
	public partial interface IMediaSourceFactory : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='createMediaSource' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.MediaItem']]"
		[Register ("createMediaSource", "(Lcom/google/android/exoplayer2/MediaItem;)Lcom/google/android/exoplayer2/source/MediaSource;", "GetCreateMediaSource_Lcom_google_android_exoplayer2_MediaItem_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IMediaSource CreateMediaSource (global::Com.Google.Android.Exoplayer2.MediaItem p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='getSupportedTypes' and count(parameter)=0]"
		[Register ("getSupportedTypes", "()[I", "GetGetSupportedTypesHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		int[] GetSupportedTypes ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='setDrmHttpDataSourceFactory' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.HttpDataSource.Factory']]"
		[Register ("setDrmHttpDataSourceFactory", "(Lcom/google/android/exoplayer2/upstream/HttpDataSource$Factory;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "GetSetDrmHttpDataSourceFactory_Lcom_google_android_exoplayer2_upstream_HttpDataSource_Factory_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmHttpDataSourceFactory (global::Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='setDrmSessionManager' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionManager']]"
		[Register ("setDrmSessionManager", "(Lcom/google/android/exoplayer2/drm/DrmSessionManager;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "GetSetDrmSessionManager_Lcom_google_android_exoplayer2_drm_DrmSessionManager_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmSessionManager (global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManager p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='setDrmSessionManagerProvider' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.DrmSessionManagerProvider']]"
		[Register ("setDrmSessionManagerProvider", "(Lcom/google/android/exoplayer2/drm/DrmSessionManagerProvider;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "GetSetDrmSessionManagerProvider_Lcom_google_android_exoplayer2_drm_DrmSessionManagerProvider_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmSessionManagerProvider (global::Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerProvider p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='setDrmUserAgent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDrmUserAgent", "(Ljava/lang/String;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "GetSetDrmUserAgent_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetDrmUserAgent (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source']/interface[@name='MediaSourceFactory']/method[@name='setLoadErrorHandlingPolicy' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.LoadErrorHandlingPolicy']]"
		[Register ("setLoadErrorHandlingPolicy", "(Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy;)Lcom/google/android/exoplayer2/source/MediaSourceFactory;", "GetSetLoadErrorHandlingPolicy_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceFactoryInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Source.IMediaSourceFactory SetLoadErrorHandlingPolicy (global::Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicy p0);

	}
}
