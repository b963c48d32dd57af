/*
 * Renders a web view that cannot be scrolled by dragging. Scroll bars are hidden and move touches
 * are consumed, while other touches still reach the page.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Dordenor.Sdk.XF.Droid.Renderers
{
    public class StaticWebViewRenderer : WebViewRenderer
    {
        public StaticWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            // Unsubscribing first keeps a single handler when a new element reuses this control.
            if (e.OldElement != null && Control != null)
            {
                Control.Touch -= TouchEventHandler;
            }
            if (Control != null)
            {
                Control.VerticalScrollBarEnabled = false;
                Control.HorizontalScrollBarEnabled = false;
                Control.Touch += TouchEventHandler;
            }
        }

        private void TouchEventHandler(object sender, global::Android.Views.View.TouchEventArgs touchEventArgs)
        {
            // Only Move is marked handled, so down and up stay unhandled and the native view still
            // processes taps.
            touchEventArgs.Handled = touchEventArgs.Event.Action == MotionEventActions.Move;
        }
    }
}
