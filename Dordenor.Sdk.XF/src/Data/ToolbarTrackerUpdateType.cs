/*
 * Two kinds of toolbar tracker update: page updated or toolbar updated.
 */
namespace Dordenor.Sdk.XF.Data
{
    public enum ToolbarTrackerUpdateType
    {
        OnPageUpdated,
        ToolbarUpdated
    }
}
