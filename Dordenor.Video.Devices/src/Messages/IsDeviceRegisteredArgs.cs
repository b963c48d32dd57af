/*
 * Request pairing a token value with the device key to look up.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class IsDeviceRegisteredArgs
    {
        public string TokenValue { get; set; }
		public string DeviceKey { get; set; }
    }
}
