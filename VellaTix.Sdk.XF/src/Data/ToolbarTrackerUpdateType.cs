/*
 * Tells ToolbarTrackerUpdated subscribers whether a page update or a toolbar update occurred.
 */
namespace VellaTix.Sdk.XF.Data
{
    public enum ToolbarTrackerUpdateType
    {
        OnPageUpdated,
        ToolbarUpdated
    }
}
