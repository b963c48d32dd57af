/*
 * Extends a live channel with access information, an optional StbPosition, an order number and the
 * EPG programs of the channel.
 */
using System.Collections.Generic;
using ProgramResult = Dordenor.Video.Epg.Messages.ProgramResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ChannelResult : LiveChannelResult
    {
        #region Access Fields

        public ContentAccessType ContentAccessType { get; set; }

        public bool IsBlackouted { get; set; }

        #endregion

        public int? StbPosition { get; set; }

        /// <summary>
        /// Left null unless set.
        /// </summary>
        public virtual IEnumerable<ProgramResult> Programs { get; set; }

        public int OrderNumber { get; set; }
    }
}
