/*
 * Sets the external subtitles source from a sequence of MediaTrackResult items, which are aliased
 * from a video contracts namespace.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System.Collections.Generic;
using MediaTrackResult = Dordenor.Video.Contracts.Messages.MediaTrackResult;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerExternalSubtitles
    {
        void SetExternalSubtitlesSource(IEnumerable<MediaTrackResult> mediaTracks);
    }
}
