using VellaTix.Sdk.Abstractions.Contracts.Messages;
using MediaTrackResult = Dordenor.Video.Contracts.Messages.MediaTrackResult;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// One playable file of an acquire-content answer (mapped from its MediaFileResult): the stream
    /// of the device's format and its tracks.
    /// </summary>
    public class PlaybackItem
    {
        public int Id { get; set; }
        public int MediaContentMediaFileId { get; set; }
        public string Title { get; set; }
        public string RoleCodename { get; set; }
        public string RoleName { get; set; }
        public string StreamUrl { get; set; }
        public DrmSystemType DrmSystemType { get; set; }
        public MediaTrackResult[] MediaTracks { get; set; }
    }
}
