/*
 * Holds the device and client details that a device bootstrap request sends for one platform. An
 * instance starts either empty, to be filled through its setters, or as a copy of a BootstrapArgs.
 * BootstrapArgs has the same fields plus a Settings list, and that list is left behind, so a
 * device request never carries the settings filter. ResourceCategories is shared rather than
 * duplicated, so both objects refer to one list.
 */
using Dordenor.Video.Contracts;
using Dordenor.Video.Devices.Messages;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class DeviceBootstrapArgs : IPlatformArgs
    {
        /// <summary>
        /// Leaves every property at its default (null, false or zero), so callers have to set each
        /// field they need.
        /// </summary>
        public DeviceBootstrapArgs()
        { }

        /// <summary>
        /// Copies every BootstrapArgs field except Settings. A null bootstrapArgs throws
        /// NullReferenceException on the first read.
        /// </summary>
        public DeviceBootstrapArgs(BootstrapArgs bootstrapArgs)
        {
            PlatformCodename = bootstrapArgs.PlatformCodename;
            AppVersion = bootstrapArgs.AppVersion;
            Agent = bootstrapArgs.Agent;
            AgentNumberVersion = bootstrapArgs.AgentNumberVersion;
            AgentVersion = bootstrapArgs.AgentVersion;
            Ip = bootstrapArgs.Ip;
            ConnectionType = bootstrapArgs.ConnectionType;
            // GeneralDeviceType is virtual on both types, so this read and this write run through
            // any subclass override, even during construction.
            GeneralDeviceType = bootstrapArgs.GeneralDeviceType;
            IsJailbreakOrRooted = bootstrapArgs.IsJailbreakOrRooted;
            Model = bootstrapArgs.Model;
            OperatingSystem = bootstrapArgs.OperatingSystem;
            UserAgent = bootstrapArgs.UserAgent;
            VersionOs = bootstrapArgs.VersionOs;
            ApplicationTag = bootstrapArgs.ApplicationTag;
            // Assigns the same list instance, not a copy, so adding or removing items through
            // either object changes both.
            ResourceCategories = bootstrapArgs.ResourceCategories;
        }

        public string PlatformCodename { get; set; }
        public string AppVersion { get; set; }
        public string Agent { get; set; }
        /// <summary>
        /// Consists of major and minor version numbers.
        /// </summary>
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
        /// Tag aplikacji do pobrania (tag > app_settings.tag)
        /// </summary>
        public string ApplicationTag { get; set; }
        /// <summary>
        /// Czytelne nazwy kategorii zasobów do pobrania (> lokalizacje)
        /// </summary>
        public List<string> ResourceCategories { get; set; }
    }
}
