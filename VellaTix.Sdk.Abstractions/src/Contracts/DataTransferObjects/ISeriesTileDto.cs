/*
 * Series tile contract with a publication window, categories, images, region restrictions, people,
 * countries, its seasons, a first episode and related tiles. Collection members are get-only lists
 * that implementers create, while scalar members such as FirstEpisode and ProductionYears can be
 * set.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ISeriesTileDto
    {
        IList<TilePublicationPeriod> Publication { get; }

        DateTimeOffset PublishDate { get; set; }

        DateTimeOffset EndPublishDate { get; set; }

        IList<TileCategory> Categories { get; }

        IList<TileImage> Images { get; }

        IList<TileToplist> Toplists { get; }

        IList<string> ProductCodenames { get; }

        bool IsRegionRestrictionEnabled { get; set; }

        IList<TileRegionRestriction> RegionRestrictions { get; }

        IList<TilePerson> People { get; }

        IList<TileCountry> Countries { get; }

        new IList<CollectionContentTileDto> Collections { get; }

        new IList<MediaFileResultDto> MediaFiles { get; }

        IList<TileSeason> Seasons { get; }

        TileEpisodeDto FirstEpisode { get; set; }

        IList<BaseTileDto> RelatedTiles { get; }

        string ProductionYears { get; set; }
    }
}
