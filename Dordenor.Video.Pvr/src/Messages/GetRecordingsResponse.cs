/*
 * Recording list under short JSON keys. Each entry ties together program, recording and order ids
 * with a status and start and stop times. ProgramId and RecordingOrderId are nullable, so a
 * recording need not belong to a program or an order.
 */
using System;
using Dordenor.Common;
using Dordenor.Video.Devices.Messages;
using Dordenor.Video.Epg.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Pvr.Messages;

public class GetRecordingsResponse : ServiceResponse
{
    [JsonProperty(PropertyName = "rs")]
    public RecordingResult[] Recordings { get; set; }

    public class RecordingResult
    {
        [JsonProperty(PropertyName = "pid")]
        public int? ProgramId { get; set; }

        [JsonProperty(PropertyName = "rid")]
        public int RecordingId { get; set; }

        [JsonProperty(PropertyName = "roid")]
        public int? RecordingOrderId { get; set; }

        [JsonProperty(PropertyName = "p")]
        public ProgramResult Program { get; set; }

        /// <summary>
        /// Schedule shares the value 0 with Scheduled, so once set the two cannot be told apart.
        /// </summary>
        [JsonProperty(PropertyName = "s")]
        [JsonConverter(typeof(StringEnumConverter))]
        public RecordingStatus Status { get; set; }

        [JsonProperty(PropertyName = "st")]
        public DateTimeOffset Start { get; set; }

        [JsonProperty(PropertyName = "sto")]
        public DateTimeOffset Stop { get; set; }

        /// <summary>
        /// These three have no JsonProperty and serialize under their own names; RecordingType is
        /// written as a name because of the converter attribute on that enum.
        /// </summary>
        public DeviceResult Device { get; set; }
        public RecordingType RecordingType { get; set; }
        public DateTimeOffset? RetentionTime { get; set; }
    }
}
