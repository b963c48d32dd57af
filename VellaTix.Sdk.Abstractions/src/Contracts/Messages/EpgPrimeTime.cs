/*
 * Names a prime time slot by codename and a time of day serialized as hours and minutes, such as
 * 20:30.
 */
using System;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class EpgPrimeTime
    {
        public string Codename { get; set; }
        [JsonConverter(typeof(TimeSpanJsonConverter), "hh\\:mm")]
        public TimeSpan Time { get; set; }
    }
}
