using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The extension of a CAP ping answer ("capExt"): the advert ranges of the stream.
    /// </summary>
    public class PingResponseAdditionalData
    {
        public List<PlaybackConditionEntry> Adverts { get; set; }
    }
}
