/*
 * Plain description of a client device: operating system and browser with their versions, device
 * model, raw user agent string and platform codename.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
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
