/*
 * One push recipient: device id and key, the owning user, a push token and a platform id that may
 * be null.
 */
namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class TargetDeviceResult
    {
        public int DeviceId { get; set; }
        public string DeviceKey { get; set; }
        public int UserId { get; set; }
        public string PushToken { get; set; }
        public int? PlatformId { get; set; }
    }
}
