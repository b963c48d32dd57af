/*
 * Request to rename the device with the given key to Name.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class UpdateDeviceArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }        
        public string DeviceKey { get; set; }
        public string Name { get; set; }
    }
}
