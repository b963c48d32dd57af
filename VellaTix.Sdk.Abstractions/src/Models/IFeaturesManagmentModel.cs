/*
 * Settable feature switches; several names match ITilePermissions, so one property can implement
 * both interfaces.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IFeaturesManagmentModel
    {
        bool IsRegionRestrictionEnabled { get; set; }
        bool IsCatchupEnabled { get; set; }
        bool IsNPvrEnabled { get; set; }
        bool IsTimeshiftEnabled { get; set; }
        bool IsSeriesRecordingEnabled { get; set; }
        bool IsPpv { get; set; }
    }
}
