using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Ads {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']"
[Register ("com/google/android/exoplayer2/source/ads/AdsLoader", "", "Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker")]
public partial interface IAdsLoader : IJavaObject {

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']/method[@name='handlePrepareComplete' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer2.source.ads.AdsMediaSource'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("handlePrepareComplete", "(Lcom/google/android/exoplayer2/source/ads/AdsMediaSource;II)V", "GetHandlePrepareComplete_Lcom_google_android_exoplayer2_source_ads_AdsMediaSource_IIHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
	void HandlePrepareComplete (global::Com.Google.Android.Exoplayer2.Source.Ads.AdsMediaSource p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']/method[@name='handlePrepareError' and count(parameter)=4 and parameter[1][@type='com.google.android.exoplayer2.source.ads.AdsMediaSource'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.io.IOException']]"
	[Register ("handlePrepareError", "(Lcom/google/android/exoplayer2/source/ads/AdsMediaSource;IILjava/io/IOException;)V", "GetHandlePrepareError_Lcom_google_android_exoplayer2_source_ads_AdsMediaSource_IILjava_io_IOException_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
	void HandlePrepareError (global::Com.Google.Android.Exoplayer2.Source.Ads.AdsMediaSource p0, int p1, int p2, global::Java.IO.IOException p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']/method[@name='release' and count(parameter)=0]"
	[Register ("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
	void Release ();

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']/method[@name='setPlayer' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.Player']]"
	[Register ("setPlayer", "(Lcom/google/android/exoplayer2/Player;)V", "GetSetPlayer_Lcom_google_android_exoplayer2_Player_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
	void SetPlayer (global::Com.Google.Android.Exoplayer2.IPlayer p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']/method[@name='start' and count(parameter)=5 and parameter[1][@type='com.google.android.exoplayer2.source.ads.AdsMediaSource'] and parameter[2][@type='com.google.android.exoplayer2.upstream.DataSpec'] and parameter[3][@type='java.lang.Object'] and parameter[4][@type='com.google.android.exoplayer2.ui.AdViewProvider'] and parameter[5][@type='com.google.android.exoplayer2.source.ads.AdsLoader.EventListener']]"
	[Register ("start", "(Lcom/google/android/exoplayer2/source/ads/AdsMediaSource;Lcom/google/android/exoplayer2/upstream/DataSpec;Ljava/lang/Object;Lcom/google/android/exoplayer2/ui/AdViewProvider;Lcom/google/android/exoplayer2/source/ads/AdsLoader$EventListener;)V", "GetStart_Lcom_google_android_exoplayer2_source_ads_AdsMediaSource_Lcom_google_android_exoplayer2_upstream_DataSpec_Ljava_lang_Object_Lcom_google_android_exoplayer2_ui_AdViewProvider_Lcom_google_android_exoplayer2_source_ads_AdsLoader_EventListener_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
	void Start (global::Com.Google.Android.Exoplayer2.Source.Ads.AdsMediaSource p0, global::Com.Google.Android.Exoplayer2.Upstream.DataSpec p1, global::Java.Lang.Object p2, global::Com.Google.Android.Exoplayer2.UI.IAdViewProvider p3, global::Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListener p4);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.ads']/interface[@name='AdsLoader']/method[@name='stop' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.source.ads.AdsMediaSource'] and parameter[2][@type='com.google.android.exoplayer2.source.ads.AdsLoader.EventListener']]"
	[Register ("stop", "(Lcom/google/android/exoplayer2/source/ads/AdsMediaSource;Lcom/google/android/exoplayer2/source/ads/AdsLoader$EventListener;)V", "GetStop_Lcom_google_android_exoplayer2_source_ads_AdsMediaSource_Lcom_google_android_exoplayer2_source_ads_AdsLoader_EventListener_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, Dordenor.Player.Native.Droid.Core")]
	void Stop (global::Com.Google.Android.Exoplayer2.Source.Ads.AdsMediaSource p0, global::Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListener p1);

}
}
