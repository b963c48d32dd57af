/*
 * Joins recording status and feature switches with a settable title.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAssetRecordingManagmentModel : IEpgAssetRecordingStatusModel, IFeaturesManagmentModel
    {
        string Title { get; set; }
    }
}
