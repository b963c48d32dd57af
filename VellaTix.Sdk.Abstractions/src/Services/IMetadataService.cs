/*
 * Derives tile display metadata from categories, images and live asset data. This covers genre
 * codenames and text, an age rating description, title and date descriptions, and a main image
 * picked by role.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IMetadataService
    {
        IEnumerable<string> GetGenreCodenames(IEnumerable<TileCategory> categories);
        /// <summary>
        /// rolesToSearchFor is a params array, so callers can pass zero or more roles inline.
        /// </summary>
        TileImage GetMainImage(IList<TileImage> images, params string[] rolesToSearchFor);
        /// <summary>
        /// mapOnlyMain defaults to false here and in MapGenre. MapGenre reads CategoryDataModel
        /// items instead of TileCategory.
        /// </summary>
        string GetGenre(IList<TileCategory> categories, bool mapOnlyMain = false);
        string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false);
        string GetAgeRatingDescription(IList<TileCategory> categories);
        void MapTileTitleDescription(ITileMediaOptionsDto tileMediaOptions, AssetLiveData assetLiveData);
        void SetSeriesTileTitleDescription(AssetLiveData assetLiveData);
        void SetTileTitle(AssetLiveData assetLiveData);
        void SetTileDateDescription(AssetLiveData assetLiveData);
    }
}
