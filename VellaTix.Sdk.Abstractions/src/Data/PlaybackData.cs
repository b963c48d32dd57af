using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// What an acquire-content answer gives the player: the DRM licence and the playable files.
    /// The DRM system is the device's (DrmDescription), as the player's PlayDrmAsync takes it.
    /// </summary>
    public class PlaybackData
    {
        public PlaybackData(DrmSystemType drmSystemType, string licenseUrl, string licenseChallengeCustomData, bool isVodToLive,
            List<PlaybackItem> playbackItems, PlaybackItem defaultPlaybackItem = null,
            DateTimeOffset refreshTime = default, DateTimeOffset currentTime = default)
        {
            DrmSystemType = drmSystemType;
            LicenseUrl = licenseUrl;
            LicenseChallengeCustomData = licenseChallengeCustomData;
            IsVodToLive = isVodToLive;
            PlaybackItems = playbackItems;
            DefaultPlaybackItem = defaultPlaybackItem;
            RefreshTime = refreshTime;
            CurrentTime = currentTime;
        }

        public DrmSystemType DrmSystemType { get; }
        public string LicenseUrl { get; }
        public string LicenseChallengeCustomData { get; }
        public bool IsVodToLive { get; }
        public List<PlaybackItem> PlaybackItems { get; }
        public PlaybackItem DefaultPlaybackItem { get; }
        public DateTimeOffset RefreshTime { get; }
        public DateTimeOffset CurrentTime { get; }
    }
}
