/*
 * Grid view provider operations: reloading data, scrolling to an item index (optionally animated)
 * or scrolling to a float offset.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public interface IIGVProvider
    {
        void ReloadData();
        void ScrollToItemWithIndex(int index, bool animated);
        void ScrollToOffset(float offset);
    }
}
