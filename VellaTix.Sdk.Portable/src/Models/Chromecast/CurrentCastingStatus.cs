using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    /// <summary>
    /// The cast receiver's playback state as read from one of its status messages.
    /// </summary>
    public class CurrentCastingStatus
    {
        public CastPlayerState CurrentStatus { get; set; }
        public bool IsStatusChanged { get; set; }
        public bool IsEnded { get; set; }
        public bool IsResponseToReHello { get; set; }
        public bool IsAdPlaying { get; set; }
        public double CurrentTimeInSec { get; set; }
        public double DurationInSec { get; set; }
        public string CurrentMediaCodename { get; set; }
        public string TileId { get; set; }
        public PingResponseAdditionalData CapExt { get; set; }
    }
}
