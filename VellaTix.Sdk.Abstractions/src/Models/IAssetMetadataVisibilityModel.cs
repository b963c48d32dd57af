/*
 * Read-only flags that choose which asset metadata fields are shown.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAssetMetadataVisibilityModel
    {
        bool ShowAssetDescription { get; }
        bool ShowCountries { get; }
        bool ShowYear { get; }
        bool ShowOriginalTitle { get; }
        bool ShowTitleDescription { get; }
    }
}
