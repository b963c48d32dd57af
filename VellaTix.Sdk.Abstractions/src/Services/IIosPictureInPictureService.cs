/*
 * Extends picture-in-picture with a step that sets up metadata from an asset.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using LiveData;

    public interface IIosPictureInPictureService : IPictureInPictureService
    {
        Task InitializeMetadataAsync (AssetLiveData asset);
    }
}
