/*
 * Renderer contract that mirrors collection change actions. Add, Move, Replace and Remove each
 * take the NotifyCollectionChangedEventArgs, reset is asynchronous, and RenderOnScroll reacts to
 * ScrolledEventArgs.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls.ExtendedListViewControl
{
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
