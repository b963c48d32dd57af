/*
 * Arguments that carry a content codename and an optional time to continue from.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class AcquireContentArgs
    {
        public string codename { get; set; }
        public double? continueCurrentTime { get; set; }
    }
}
