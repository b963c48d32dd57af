/*
 * Android list view renderer that, when attached to a Forms ListView, sets a PixelScrollDetector
 * built on this renderer as the native list's scroll listener.
 */
using Android.Content;
using Android.Widget;
using Dordenor.Sdk.XF.Droid.Controls.ScrollableListView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Dordenor.Sdk.XF.Droid.Renderers
{
    public class ScrollableListViewRenderer : ListViewRenderer
    {
        public ScrollableListViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // This replaces any scroll listener set on the list before.
                Control.SetOnScrollListener(new PixelScrollDetector(this));
            }
        }
    }
}
