/*
 * Request data for the obsolete AddDevice operation, carrying the user token, platform, device
 * identity, external id and push token.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class AddDeviceArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public string DeviceKey { get; set; }
        public string DeviceName { get; set; }
        public string DeviceType { get; set; }
        /// <summary>
        /// Nullable, so a request may leave the numeric type id out.
        /// </summary>
        public int? DeviceTypeId { get; set; }
        public string ExternalId { get; set; }
        public string PushToken { get; set; }
        public GeneralDeviceType GeneralDeviceType { get; set; }
    }
}
