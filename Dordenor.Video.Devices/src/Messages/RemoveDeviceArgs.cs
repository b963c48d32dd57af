/*
 * Request naming the device key to remove for a token and platform.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class RemoveDeviceArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public string DeviceKey { get; set; }
    }
}
