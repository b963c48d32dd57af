/*
 * Publication contract with a get-only list of periods plus start and end dates, neither of which
 * is nullable.
 */
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IPublishedTile
    {
        IList<TilePublicationPeriod> Publication { get; }
        DateTimeOffset PublishDate { get; set; }
        DateTimeOffset EndPublishDate { get; set; }
    }
}
