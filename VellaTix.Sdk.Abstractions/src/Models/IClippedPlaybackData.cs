/*
 * Start and end timestamps, as ints, that bound a clipped playback.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IClippedPlaybackData
    {
        int StartTimestamp { get; set; }
        int EndTimestamp { get; set; }
    }
}
