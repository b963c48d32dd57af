/*
 * Season tile contract carrying publication, category, image, region-restriction, people and
 * country data, plus the parent series. It inherits ISeriesInfoDto and redeclares Series with new
 * and the same type, so one implicit property serves both interfaces.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ISeasonTileDto : ISeriesInfoDto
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
        new TileSeriesDto Series { get; set; }
    }
}
