using System.Collections.Generic;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Text {
// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.text']/interface[@name='TextOutput']"
[Register ("com/google/android/exoplayer2/text/TextOutput", "", "Com.Google.Android.Exoplayer2.Text.ITextOutputInvoker")]
	public partial interface ITextOutput : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.text']/interface[@name='TextOutput']/method[@name='onCues' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.android.exoplayer2.text.Cue&gt;']]"
		[Register ("onCues", "(Ljava/util/List;)V", "GetOnCues_Ljava_util_List_Handler:Com.Google.Android.Exoplayer2.Text.ITextOutputInvoker, Dordenor.Player.Native.Droid.Core")]
		void OnCues (global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Text.Cue> p0);

	}
}
