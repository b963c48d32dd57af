/*
 * Request assigning a push token to the device identified by key, token and platform.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class SetPushTokenArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string DeviceKey { get; set; }        
        public string PushToken { get; set; }
    }
}
