using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// A player control page (windowed, fullscreen, floating) drawn over the stream: the page's
    /// renderer is the layer's view; the page appears when the layer is enabled.
    /// </summary>
    public class PlayerPageLayer : PlayerViewLayer
    {
        public PlayerPageLayer(Context context, Page page) : base(new PageRenderer(context, page))
        {
            Page = page;
        }

        public Page Page { get; }

        public override void Enable()
        {
            var wasEnabled = IsEnabled;
            base.Enable();
            if (!wasEnabled)
            {
                Page.SendAppearing();
            }
        }

        public override void Disable()
        {
            var wasEnabled = IsEnabled;
            base.Disable();
            if (wasEnabled)
            {
                Page.SendDisappearing();
            }
        }

        private class PageRenderer : VisualElementRenderer<Page>
        {
            public PageRenderer(Context context, Page page) : base(context)
            {
                SetElement(page);
            }
        }
    }
}
