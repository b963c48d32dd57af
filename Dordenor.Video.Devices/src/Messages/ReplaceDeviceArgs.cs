/*
 * Request for ReplaceDevice. DeviceToReplaceKey names the existing device, and the other fields
 * match RegisterDeviceArgs, plus ExternalId.
 */
using System;

namespace Dordenor.Video.Devices.Messages
{
    public class ReplaceDeviceArgs
    {
        public string PlatformCodename { get; set; }
        public string UserToken { get; set; }
        public string DeviceToReplaceKey { get; set; }
        public string DeviceName { get; set; }
        public string DeviceKey { get; set; }
        public string ExternalId { get; set; }
        public string PushToken { get; set; }
		public GeneralDeviceType GeneralDeviceType { get; set; }
		public string UserAgent { get; set; }	
		public string Model { get; set; }
		public string OperatingSystem { get; set; }
		public string VersionOs { get; set; }
		public string Agent { get; set; }
		public string AgentVersion { get; set; }
		public ConnectionType ConnectionType { get; set; }
		/// <summary>
		/// A plain bool, so it reads false when not set.
		/// </summary>
		public bool IsJailbreakOrRooted { get; set; }
    }
}
