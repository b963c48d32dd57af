/*
 * Carries a single playback time value.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class CurrentTimeArgs
    {
        public double time { get; set; }
    }
}
