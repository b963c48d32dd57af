/*
 * A tile's id and an optional end of publication.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITilePublishDate
    {
        string Id { get; set; }
        DateTimeOffset? EndPublishDate { get; set; }
    }
}
