/*
 * Declares a settable full-span rendering flag for grid items.
 */
namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public interface IIGVFullSpanItem
    {
        bool RenderItemOnFullSpan { get; set; }
    }
}
