/*
 * Carries whether an ad was skipped, plus an allowed time value.
 */
namespace VellaTix.Sdk.Portable.Models
{
    public class AdSkipInformation
    {
        public bool IsAdSkipped { get; set; }
        public double AllowedTime { get; set; }
    }
}
