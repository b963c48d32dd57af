using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A list view that can sit inside another scrolling view.
    /// </summary>
    public class ScrollableListView : ListView
    {
    }
}
