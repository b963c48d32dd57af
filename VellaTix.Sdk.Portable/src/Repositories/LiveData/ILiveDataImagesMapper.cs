/*
 * Copies image data from a tile images source onto an AssetLiveData, with one method per kind:
 * photo gallery, photo, cover, poster, title logo URL, description, tile images and category
 * images.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    public interface ILiveDataImagesMapper
    {
        void MapPhotoGalleryImages(ITileImagesDto source, AssetLiveData destination);

        void MapAssetPhotoImage(ITileImagesDto source, AssetLiveData destination);

        void MapCoverTileImages(ITileImagesDto source, AssetLiveData destination);

        void MapAssetPosterImage(ITileImagesDto source, AssetLiveData destination);

        void MapAssetTitleLogoUrl(ITileImagesDto source, AssetLiveData destination);

        void MapImageDescription(ITileImagesDto source, AssetLiveData destination);

        void MapTileImages(ITileImagesDto source, AssetLiveData destination);

        /// <summary>
        /// Unlike the other methods, this one reads from an ICategorizedTile rather than an
        /// ITileImagesDto.
        /// </summary>
        void MapCategoryImages(ICategorizedTile source, AssetLiveData destination);
    }
}
