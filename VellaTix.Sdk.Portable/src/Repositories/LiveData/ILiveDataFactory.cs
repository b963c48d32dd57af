/*
 * Builds live-data objects from responses, DTOs and Realm tiles: available days, a list of lists,
 * assets, now-on-TV items and carousels. It also fills now-on-TV pages with recommendations or in
 * favorites order, and builds series details.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    public interface ILiveDataFactory
    {
        void CreateAvailableDaysLiveData(GetTilesAvailableDaysResponse response);

        ListOfListsLiveData CreateListOfLists(string listOfListId);

        /// <summary>
        /// Create takes any IEnumerable of tiles, while Sync needs an IList.
        /// </summary>
        void CreateAssetsLiveData(IEnumerable<RealmObject> tiles);

        void SyncAssetsLiveData(IList<RealmObject> tiles);

        /// <summary>
        /// Takes the live-data realm to build the items in.
        /// </summary>
        NowOnTvItemsLiveData CreateNowOnTvItemsLiveData(Realm liveDataRealm);

        ListOfListsCarouselLiveData CreateCarouselsLiveData(SectionContent sectionContent);

        void FillNowOnTvRecommendations(IList<BaseTileArgs> recommendationTileArgs, NowOnTvPageLiveData nowOnTvPage, NowOnTvItemsLiveData nowOnTvItemsLiveData);

        void FillNowOnTvWithFavoritesSorting(PlaylistMediaContentDto favoritesDto, NowOnTvPageLiveData nowOnTvPage, NowOnTvItemsLiveData nowOnTvPrograms);

        /// <summary>
        /// The series details go into one target asset, with a dictionary of AssetLiveData by
        /// string key passed alongside.
        /// </summary>
        void CreateSeriesDetails(GetSeriesDetailsDto seriesDetailsDto, AssetLiveData asset, IDictionary<string, AssetLiveData> assetsLiveDataDict);
    }
}
