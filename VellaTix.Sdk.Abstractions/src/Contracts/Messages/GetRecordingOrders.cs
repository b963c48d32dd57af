/*
 * Lists a user's recording orders on a platform, capped by Limit. Each order in the response
 * carries an id, display name, start time and a free-form condition map, all under short JSON
 * keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRecordingOrdersArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public int Limit { get; set; }
    }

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
            /// Values are typed only as object, so Json.NET fills them with primitives for scalars
            /// and JToken instances for nested objects or arrays; readers must cast accordingly.
            /// </summary>
            [JsonProperty(PropertyName = "roc")]
            public Dictionary<string, object> RecordingOrderConditions { get; set; }
        }
    }
}
