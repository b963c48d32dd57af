using System.Collections.Generic;
using Dordenor.Video.Devices.Messages;

namespace VellaTix.Contracts.Messages
{
    /// <summary>
    /// Startup input. Only Settings is missing from DeviceBootstrapArgs; the other fields are
    /// copied there.
    /// </summary>
    public class BootstrapArgs
    {
        public string PlatformCodename { get; set; }
        public string AppVersion { get; set; }
        public string Agent { get; set; }
        public double? AgentNumberVersion { get; set; }
        public string AgentVersion { get; set; }
        public string Ip { get; set; }
        public ConnectionType ConnectionType { get; set; }
        public virtual GeneralDeviceType GeneralDeviceType { get; set; }
        public bool? IsJailbreakOrRooted { get; set; }
        public string Model { get; set; }
        public string OperatingSystem { get; set; }
        public string UserAgent { get; set; }
        public string VersionOs { get; set; }

        /// <summary>
        /// Ustawienia do pobrania. Null <=> wszystkie
        /// </summary>
        public List<string> Settings { get; set; }
        /// <summary>
        /// Tag aplikacji do pobrania (tag > app_settings.tag)
        /// </summary>
        public string ApplicationTag { get; set; }
        /// <summary>
        /// Czytelne nazwy kategorii zasobów do pobrania (> lokalizacje)
        /// </summary>
        public List<string> ResourceCategories { get; set; }
    }
}
