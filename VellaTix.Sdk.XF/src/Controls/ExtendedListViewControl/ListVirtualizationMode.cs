/*
 * Virtualization choice for the extended list: None or OnLoading.
 */
namespace VellaTix.Sdk.XF.Controls.ExtendedListViewControl
{
    public enum ListVirtualizationMode
    {
        None,
        OnLoading
    }
}
