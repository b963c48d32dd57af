/*
 * Describes the calling device as plain strings: operating system and browser with versions,
 * device model, raw user agent and platform codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeviceProfileParameters
    {
        public string OperatingSystem { get; set; }
        public string OperatingSystemVersion { get; set; }
        public string BrowserName { get; set; }
        public string BrowserVersion { get; set; }
        public string DeviceModel { get; set; }
        public string UserAgent { get; set; }
        public string PlatformCodename { get; set; }
    }
}
