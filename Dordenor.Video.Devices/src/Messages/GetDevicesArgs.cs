/*
 * Request for GetDevices; DeviceFlags combines bits and defaults to None.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class GetDevicesArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public DeviceFlags DeviceFlags { get; set; }
    }
}
