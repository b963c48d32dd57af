/*
 * Pairs a codename with a time of day; TimeSpanJsonConverter is given the hh\:mm pattern, so 20
 * hours 30 minutes reads as 20:30.
 */
using Dordenor.Common.Converters;
using Newtonsoft.Json;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class EpgPrimeTime
    {
        public string Codename { get; set; }

        [JsonConverter(typeof(TimeSpanJsonConverter), "hh\\:mm")]
        public TimeSpan Time { get; set; }
    }
}
