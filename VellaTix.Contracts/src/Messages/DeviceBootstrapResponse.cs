/*
 * Gathers what a device gets back when it bootstraps: a version check result, whether the device
 * is allowed and its rule, regions and geolocation data, server time, CMS page content info
 * grouped under string keys, page configuration and string resources. Every member is a plain
 * settable property with no logic, so whatever fills the response decides which parts stay null.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Belberel.MobileManagement.Contracts.Messages;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Video.Devices.Messages;

namespace VellaTix.Contracts.Messages
{
    public class DeviceBootstrapResponse : ServiceResponse
    {
        public CheckVersionResponse CheckVersion { get; set; }
        public bool IsDeviceAllowed { get; set; }
        public DeviceRuleResult DeviceRule { get; set; }
        public List<RegionResult> Regions { get; set; }
        public Dictionary<string, bool> GeolocalizationOperations { get; set; }
        public List<GeolocalizationInfo> GeolocalizationInfo { get; set; }
        public DateTimeOffset ServerTime { get; set; }
        public Dictionary<string, List<PageContentInfoResult>> Cms { get; set; }
        public Configurations.PlatformPagesConfigItems PagesConfig { get; set; }
        public Dictionary<string, string> Resources { get; set; }
    }
}
