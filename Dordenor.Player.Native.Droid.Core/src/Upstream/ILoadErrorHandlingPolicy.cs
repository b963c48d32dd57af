namespace Com.Google.Android.Exoplayer2.Upstream {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='LoadErrorHandlingPolicy']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy", "", "Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicyInvoker")]
	public partial interface ILoadErrorHandlingPolicy : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='LoadErrorHandlingPolicy']/method[@name='getFallbackSelectionFor' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.upstream.LoadErrorHandlingPolicy.FallbackOptions'] and parameter[2][@type='com.google.android.exoplayer2.upstream.LoadErrorHandlingPolicy.LoadErrorInfo']]"
		[global::Android.Runtime.Register ("getFallbackSelectionFor", "(Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy$FallbackOptions;Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy$LoadErrorInfo;)Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy$FallbackSelection;", "GetGetFallbackSelectionFor_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_FallbackOptions_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_LoadErrorInfo_Handler:Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicyInvoker, Dordenor.Player.Native.Droid.Core")]
		global::Com.Google.Android.Exoplayer2.Upstream.LoadErrorHandlingPolicyFallbackSelection GetFallbackSelectionFor (global::Com.Google.Android.Exoplayer2.Upstream.LoadErrorHandlingPolicyFallbackOptions p0, global::Com.Google.Android.Exoplayer2.Upstream.LoadErrorHandlingPolicyLoadErrorInfo p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='LoadErrorHandlingPolicy']/method[@name='getMinimumLoadableRetryCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getMinimumLoadableRetryCount", "(I)I", "GetGetMinimumLoadableRetryCount_IHandler:Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicyInvoker, Dordenor.Player.Native.Droid.Core")]
		int GetMinimumLoadableRetryCount (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='LoadErrorHandlingPolicy']/method[@name='getRetryDelayMsFor' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.LoadErrorHandlingPolicy.LoadErrorInfo']]"
		[global::Android.Runtime.Register ("getRetryDelayMsFor", "(Lcom/google/android/exoplayer2/upstream/LoadErrorHandlingPolicy$LoadErrorInfo;)J", "GetGetRetryDelayMsFor_Lcom_google_android_exoplayer2_upstream_LoadErrorHandlingPolicy_LoadErrorInfo_Handler:Com.Google.Android.Exoplayer2.Upstream.ILoadErrorHandlingPolicyInvoker, Dordenor.Player.Native.Droid.Core")]
		long GetRetryDelayMsFor (global::Com.Google.Android.Exoplayer2.Upstream.LoadErrorHandlingPolicyLoadErrorInfo p0);
	}
}
