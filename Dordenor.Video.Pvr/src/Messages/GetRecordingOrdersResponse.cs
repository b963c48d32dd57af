/*
 * List of recording orders under short JSON keys; each order has an id, a display name, a start
 * time and a free-form condition map.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;
using Dordenor.Video.Epg.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Pvr.Messages;

public class GetRecordingOrdersResponse : ServiceResponse
{
    [JsonProperty(PropertyName = "ros")]
    public RecordingOrderResult[] RecordingOrders { get; set; }
    
    public class RecordingOrderResult
    {
        [JsonProperty(PropertyName = "roid")]
        public int RecordingOrderId { get; set; }

        [JsonProperty(PropertyName = "dn")]
        public string DisplayName { get; set; }

        [JsonProperty(PropertyName = "st")]
        public DateTimeOffset StartTime { get; set; }

        /// <summary>
        /// The values are typed object, so Newtonsoft.Json turns nested JSON into its own token
        /// types rather than specific classes, and consumers must cast or convert them.
        /// </summary>
        [JsonProperty(PropertyName = "roc")]
        public Dictionary<string, object> RecordingOrderConditions { get; set; }
    }
    
}
