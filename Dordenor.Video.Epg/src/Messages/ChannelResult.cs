/*
 * Adds EPG fields to LiveChannelResult: access type, a blackout flag, an optional StbPosition, an
 * order number and the channel's programs.
 */
using Dordenor.Video.Contracts.Messages;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class ChannelResult : LiveChannelResult
    {
        public ContentAccessType ContentAccessType { get; set; }
        public bool IsBlackouted { get; set; }
        public int? StbPosition { get; set; }
        /// <summary>
        /// Virtual, so a derived type may override this property.
        /// </summary>
        public virtual IEnumerable<ProgramResult> Programs { get; set; }
        public int OrderNumber { get; set; }
    }
}
