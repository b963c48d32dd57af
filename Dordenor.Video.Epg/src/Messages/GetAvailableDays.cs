/*
 * A request by platform codename, and a response listing AvailableDay entries with a date and two
 * flags.
 */
using Dordenor.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class GetAvailableDays
    {
        public string PlatformCodename { get; set; }
    }

    public class GetAvailableDaysResponse : ServiceResponse
    {
        /// <summary>
        /// The constructor sets an empty list, so a fresh response serializes adds as an empty
        /// array rather than null.
        /// </summary>
        public GetAvailableDaysResponse()
        {
            AvailableDays = new List<AvailableDay>();
        }

        [JsonProperty(PropertyName = "adds")]
        public List<AvailableDay> AvailableDays { get; set; }
    }

    public class AvailableDay
    {
        /// <summary>
        /// Date is a DateTime, not a DateTimeOffset as in the other messages, so it carries no
        /// offset.
        /// </summary>
        [JsonProperty(PropertyName = "did")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "diic")]
        public bool IsCurrent { get; set; }

        [JsonProperty(PropertyName = "dihp")]
        public bool HasPrograms { get; set; }
    }
}
