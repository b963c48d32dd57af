/*
 * Marks an item with a read-write flag telling whether to render it across the full span.
 */
namespace VellaTix.Sdk.Abstractions
{
    public interface IIGVFullSpanItem
    {
        bool RenderItemOnFullSpan { get; set; }
    }
}
