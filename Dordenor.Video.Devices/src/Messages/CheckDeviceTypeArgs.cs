/*
 * Description of a device sent to CheckDeviceType: its general kind, model, operating system,
 * agent strings and connection type.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class CheckDeviceTypeArgs
    {        
        public virtual GeneralDeviceType GeneralDeviceType { get; set; }
        public string Model { get; set; }
        public string OperatingSystem { get; set; }
        public string VersionOs { get; set; }
        /// <summary>
        /// Nullable, as is AgentNumberVersion, so a caller can leave the value unknown instead of
        /// false or zero.
        /// </summary>
        public bool? IsJailbreakOrRooted { get; set; }
        public string UserAgent { get; set; }
        public string UserAgentHash { get; set; }
        public string Agent { get; set; }
        public string AgentVersion { get; set; }
        public double? AgentNumberVersion { get; set; }
        public ConnectionType ConnectionType { get; set; }
    }
}
