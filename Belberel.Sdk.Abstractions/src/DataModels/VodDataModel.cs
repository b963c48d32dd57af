/*
 * Carries one video-on-demand title's data on top of MediaContentTileDataModel: distributor,
 * duration, publish window, rating, region restrictions, and collections of categories, images,
 * media files, people, products, publications, related tiles and toplists. It is a plain property
 * bag with no logic, so the code that fills it decides which values are set.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using VellaTix.Sdk.Abstractions.DataModels;
using Dordenor.Video.Contracts.Messages;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class VodDataModel : MediaContentTileDataModel
    {
        public string DistributorCodename { get; set; }
        public string DistributorName { get; set; }
        /// <summary>
        /// Nullable here, unlike ProgramDataModel.DurationSeconds, so an unknown duration stays
        /// distinct from 0.
        /// </summary>
        public int? DurationSeconds { get; set; }
        public DateTimeOffset EndPublishDate { get; set; }
        public double? FilmwebRating { get; set; }
        public bool IsRegionRestrictionEnabled { get; set; }
        public DateTimeOffset PublishDate { get; set; }
        public int? Year { get; set; }

        public TileAnalytics Analytics { get; set; }
        /// <summary>
        /// These collections are concrete Lists, so consumers can index and modify them directly.
        /// </summary>
        public List<CategoryDataModel> Categories { get; set; }
        public List<CollectionContentDataModel> Collections { get; set; }
        public List<CountryDataModel> Countries { get; set; }
        public List<ImageDataModel> Images { get; set; }
        public List<MediaFileResult> MediaFiles { get; set; }
        public Dictionary<string, List<PersonDataModel>> People { get; set; }
        public List<string> ProductCodenames { get; set; }
        public List<PublicationPeriodDataModel> Publications { get; set; }
        public List<TileRegionRestriction> RegionRestrictions { get; set; }
        public List<BaseTileDataModel> RelatedTiles { get; set; }
        public List<ToplistDataModel> Toplists { get; set; }
    }
}
