/*
 * Carries a timeshift offset in seconds.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class TimeshiftArgs
    {
        public double offsetSeconds { get; set; }
    }
}
