/*
 * Holds a base URI, an API version and a target URL as strings.
 */
namespace VellaTix.Sdk.Portable.Models
{
    public class TruncatedCapModel
    {
        public string BaseUri { get; set; }
        public string ApiVersion { get; set; }
        public string CapTargetUrl { get; set; }
    }
}
