/*
 * An optional premiere date for video on demand.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IVodPremierDateModel
    {
        DateTimeOffset? PremiereDate { get; set; }
    }
}
