/*
 * Request for RegisterDevice, combining user and device identity with the device description
 * fields also found in CheckDeviceTypeArgs.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class RegisterDeviceArgs
    {                
        public string     PlatformCodename { get; set; }
        public string     UserToken { get; set; }
        public string     DeviceKey { get; set; }
        public string     DeviceName { get; set; }
        public string     PushToken { get; set; }
		public GeneralDeviceType GeneralDeviceType { get; set; }
		public string UserAgent { get; set; }	
		public string Model { get; set; }
		public string OperatingSystem { get; set; }
		public string VersionOs { get; set; }
		public string Agent { get; set; }
		public string AgentVersion { get; set; }
		public ConnectionType ConnectionType { get; set; }
		/// <summary>
		/// Unlike the nullable flag in CheckDeviceTypeArgs, this is a plain bool that reads false
		/// when unset.
		/// </summary>
		public bool IsJailbreakOrRooted { get; set; }
    }
}
