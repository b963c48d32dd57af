/*
 * Pairs a marker type with optional start and stop seconds; either can be null.
 */
using System;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Portable.Models
{
    public class AdvertTimeMarker
    {
        public MarkerType Type { get; set; }

        public int? StartSeconds { get; set; }

        public int? StopSeconds { get; set; }
    }
}
