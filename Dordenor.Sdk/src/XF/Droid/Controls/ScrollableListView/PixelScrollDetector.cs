using Android.Runtime;
using Android.Widget;
using Dordenor.Sdk.XF.Droid.Renderers;
using Xamarin.Forms;

namespace Dordenor.Sdk.XF.Droid.Controls.ScrollableListView
{
    /// <summary>
    /// Turns the native list's item scrolling into the scroll offset of the Forms list view (its
    /// Scrolled event): the first visible row times the row height.
    /// </summary>
    public class PixelScrollDetector : Java.Lang.Object, AbsListView.IOnScrollListener
    {
        readonly ScrollableListViewRenderer renderer;
        double lastScrollY;

        public PixelScrollDetector(ScrollableListViewRenderer renderer)
        {
            this.renderer = renderer;
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            var element = renderer.Element;
            if (element == null)
                return;

            var rowHeight = element.RowHeight > 0 ? element.RowHeight : Cell.DefaultCellHeight;
            var scrollY = firstVisibleItem * (double)rowHeight;
            if (scrollY == lastScrollY)
                return;

            lastScrollY = scrollY;
            element.SendScrolled(new ScrolledEventArgs(0, scrollY));
        }

        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {
        }
    }
}
