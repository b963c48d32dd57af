/*
 * Wraps another IMetadataService and forwards calls to it, except GetGenre and MapGenre, which
 * return an empty string, so no genre text comes from this implementation. The wrapped instance
 * arrives through the constructor and is kept for the object's life.
 */
namespace Alrito.Play.XF.Services.Implementations
{
    using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
    using VellaTix.Sdk.Abstractions.Contracts.Messages;
    using VellaTix.Sdk.Abstractions.DataModels;
    using VellaTix.Sdk.Abstractions.LiveData;
    using VellaTix.Sdk.Abstractions.Services;
    using System.Collections.Generic;

    public class AlritoMetadataService : IMetadataService
    {
        /// <summary>
        /// The inner service receives every forwarded call. The constructor stores it without a
        /// null check, so a null only shows up when a forwarding method runs.
        /// </summary>
        private readonly IMetadataService metadataService;

        public AlritoMetadataService(IMetadataService metadataService)
        {
            this.metadataService = metadataService;
        }

        /// <summary>
        /// Genre codenames still come from the inner service, unlike the genre text from GetGenre
        /// and MapGenre.
        /// </summary>
        public IEnumerable<string> GetGenreCodenames(IEnumerable<TileCategory> categories)
        {
            return this.metadataService.GetGenreCodenames(categories);
        }

        public TileImage GetMainImage(IList<TileImage> images, params string[] rolesToSearchFor)
        {
            return this.metadataService.GetMainImage(images, rolesToSearchFor);
        }

        /// <summary>
        /// Ignores both arguments and returns string.Empty, so callers get empty genre text
        /// whatever the categories hold.
        /// </summary>
        public string GetGenre(IList<TileCategory> categories, bool mapOnlyMain = false)
        {
            return string.Empty;
        }

        /// <summary>
        /// Like GetGenre, this gives an empty result even for non-empty categories or with
        /// mapOnlyMain set.
        /// </summary>
        public string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false)
        {
            return string.Empty;
        }

        public string GetAgeRatingDescription(IList<TileCategory> categories)
        {
            return this.metadataService.GetAgeRatingDescription(categories);
        }

        public void MapTileTitleDescription(ITileMediaOptionsDto tileMediaOptions, AssetLiveData assetLiveData)
        {
            this.metadataService.MapTileTitleDescription(tileMediaOptions, assetLiveData);
        }

        public void SetSeriesTileTitleDescription(AssetLiveData assetLiveData)
        {
            this.metadataService.SetSeriesTileTitleDescription(assetLiveData);
        }

        public void SetTileTitle(AssetLiveData assetLiveData)
        {
            this.metadataService.SetTileTitle(assetLiveData);
        }

        public void SetTileDateDescription(AssetLiveData assetLiveData)
        {
            this.metadataService.SetTileDateDescription(assetLiveData);
        }
    }
}
