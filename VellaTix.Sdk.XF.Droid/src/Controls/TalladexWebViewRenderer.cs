using Android.Content;
using Android.Webkit;
using Java.Interop;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Droid.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(TalladexWebView), typeof(TalladexWebViewRenderer))]

namespace VellaTix.Sdk.XF.Droid.Controls
{
    /// <summary>
    /// Joins the page's script calls to the web view's event handlers: the page calls
    /// jsBridge.invokeAction(eventId, data), and the handler registered for the id gets the data.
    /// </summary>
    public class TalladexWebViewRenderer : WebViewRenderer
    {
        public TalladexWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
            {
                Control.AddJavascriptInterface(new JsBridge(this), "jsBridge");
            }
        }

        private class JsBridge : Java.Lang.Object
        {
            private readonly TalladexWebViewRenderer renderer;

            public JsBridge(TalladexWebViewRenderer renderer)
            {
                this.renderer = renderer;
            }

            [JavascriptInterface]
            [Export("invokeAction")]
            public void InvokeAction(string eventId, string data)
            {
                // Scripts call in on the web view's own thread; the handlers work on the main thread.
                // An event the page's view has no handler for is ignored.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (renderer.Element is TalladexWebView webView && eventId != null && webView.EventHandlers.TryGetValue(eventId, out var handler))
                    {
                        handler.HandleEvent(data);
                    }
                });
            }
        }
    }
}
