/*
 * Collection tile contract carrying publication, category, image, toplist, product,
 * region-restriction, people and country data, with every list exposed get-only.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ICollectionTileDto : ICollectionContentTileDto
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

        /// <summary>
        /// Hides the inherited Collections with the same type; one public implicit property
        /// satisfies both, while explicit implementations could return different lists depending on
        /// the interface a caller uses.
        /// </summary>
        new IList<CollectionContentTileDto> Collections { get; }

        new IList<MediaFileResultDto> MediaFiles { get; }
    }
}
