/*
 * Groups settable flags that tell which play, progress, purchase, package, recording, region-error
 * and login elements show for an asset.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAssetIconVisibility
    {
        bool CanPlay { get; set; }
        bool IsProgressBarVisible { get; set; }
        bool IsBuyExternalVisible { get; set; }
        bool IsPackageInformationIsVisible { get; set; }
        bool IsRecordingIndictatorVisible { get; set; }
        bool IsRegionErrorVisible { get; set; }
        bool IsLoginButtonVisibile { get; set; }
    }
}
