using System;
using System.Collections.Generic;
using Dordenor.Video.Pvr.Messages;

namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// The user's recordings as last fetched, and when; the recordings managers refetch when it is
    /// older than their refresh interval.
    /// </summary>
    public class RecordingsAppData
    {
        public List<GetRecordingsResponse.RecordingResult> RecordingsList { get; set; }

        public DateTimeOffset? LastUpdateDate { get; set; }

        /// <summary>
        /// Series recording orders by series id.
        /// </summary>
        public Dictionary<string, GetRecordingOrdersResponse.RecordingOrderResult> RecordingsOrders { get; set; }
    }
}
