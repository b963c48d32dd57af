/*
 * Contract for publication data: a list of publication periods plus single, non-nullable start and
 * end publish dates.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IPublishedTile
    {
        List<TilePublicationPeriod> Publication { get; set; }

        DateTimeOffset PublishDate { get; set; }

        DateTimeOffset EndPublishDate { get; set; }
    }
}
