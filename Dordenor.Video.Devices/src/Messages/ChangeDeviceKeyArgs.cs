/*
 * Request for ChangeDeviceKey, naming the old and new device keys along with a user token.
 */
namespace Dordenor.Video.Devices.Messages

{
    public class ChangeDeviceKeyArgs
    {
        public string     UserToken { get; set; }
        public string     OldDeviceKey { get; set; }
        public string     NewDeviceKey { get; set; }
    }
}
