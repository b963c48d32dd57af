/*
 * Gathers what a client reports about itself at startup. This covers the platform and app version,
 * device agent details, IP, connection and device type, model, OS and rooted state. It also
 * carries lists of settings and resource categories and an application tag. GeneralDeviceType is
 * virtual, so a derived args class can override how it is stored or computed.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BootstrapArgs
    {
        /// <summary>
        /// Platform codename of the calling client.
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Kept as plain text; the only numeric version field here is AgentNumberVersion.
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// (agent)	Old application user's device Agent.
        /// </summary>
        public string Agent { get; set; }

        /// <summary>
        /// numeric format of agentVersion
        /// </summary>
        public double? AgentNumberVersion { get; set; }

        /// <summary>
        /// (agentVersion) Old application user's device Agent Version.
        /// </summary>
        public string AgentVersion { get; set; }

        /// <summary>
        /// (ip) IP Address of the device.
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// (connection) User's device connection type.
        /// </summary>
        public ConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Generic device type
        /// </summary>
        public virtual GeneralDeviceType GeneralDeviceType { get; set; }

        /// <summary>
        /// is device jailbroken or rooted
        /// </summary>
        public bool? IsJailbreakOrRooted { get; set; }

        /// <summary>
        /// (model) User's device model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// (os) User's device OS.
        /// </summary>
        public string OperatingSystem { get; set; }

        /// <summary>
        /// (agentString)	Application user's device Agent.
        /// </summary>
        public string UserAgent { get; set; }

        /// <summary>
        /// (agentString)	Application user's device OS Version.
        /// </summary>
        public string VersionOs { get; set; }

        /// <summary>
        /// Left null unless the caller sets it; no empty list is created.
        /// </summary>
        public List<string> Settings { get; set; }

        public string ApplicationTag { get; set; }

        /// <summary>
        /// Like Settings, it starts as null.
        /// </summary>
        public List<string> ResourceCategories { get; set; }
    }
}
