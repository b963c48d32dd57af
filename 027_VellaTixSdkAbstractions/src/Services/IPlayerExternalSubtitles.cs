using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerExternalSubtitles
    {
        /// <summary>
        /// Sets the external subtitle source from the given media tracks.
        /// </summary>
        void SetExternalSubtitlesSource(IEnumerable<MediaTrackResult> mediaTracks);
    }
}
