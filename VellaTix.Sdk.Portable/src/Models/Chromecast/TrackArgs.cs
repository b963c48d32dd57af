/*
 * Carries a single track index.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class TrackArgs
    {
        public int index { get; set; }
    }
}
