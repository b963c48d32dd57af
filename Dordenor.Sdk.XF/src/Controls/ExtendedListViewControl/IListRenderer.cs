/*
 * Renderer contract mirroring collection-change actions: add, move, replace and remove take the
 * change arguments, reset is asynchronous, and scrolling can trigger rendering.
 */
namespace Dordenor.Sdk.XF.Controls.ExtendedListViewControl
{
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    public interface IListRenderer
    {
        void Add(NotifyCollectionChangedEventArgs e);
        void Move(NotifyCollectionChangedEventArgs e);
        void Replace(NotifyCollectionChangedEventArgs e);
        void Remove(NotifyCollectionChangedEventArgs e);

        Task ResetAsync();

        void RenderOnScroll(ScrolledEventArgs e);
    }
}
