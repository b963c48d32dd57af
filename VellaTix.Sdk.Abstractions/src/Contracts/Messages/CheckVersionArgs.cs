/*
 * Sends the app version and platform codename for a version check.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckVersionArgs
    {
        public string PlatformCodename { get; set; }
        public string AppVersion { get; set; }
    }
}
