/*
 * Layout choices for the extended list: vertical, horizontal or grid.
 */
namespace VellaTix.Sdk.XF.Controls.ExtendedListViewControl
{
    public enum ListLayout
    {
        Vertical,
        Horizontal,
        Grid
    }
}
