/*
 * Configuration shape: a list of entries, each pairing a platform codename with a list of version
 * strings.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Models
{
    public class ServicesModeEnabledConfig
    {
        public List<ServiceModeEnabledConfig> ServicesModeEnabled { get; set; }
    }

    public class ServiceModeEnabledConfig
    {
        public string PlatformCodename { get; set; }
        public List<string> Versions { get; set; }
    }
}
