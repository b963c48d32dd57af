/*
 * Recording kinds, written to JSON by name. All is its own bit, 1, and not LocalPvr | NPvr, which
 * is 6.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    [Flags]
    public enum RecordingType
    {
        All = 1,
        LocalPvr = 1 << 1,
        NPvr = 1 << 2
    }
}
