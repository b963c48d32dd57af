/*
 * Request arguments for listing devices: token, platform codename and DeviceFlags.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetDevicesArgs
    {
        public string Token { get; set; }

        public string PlatformCodename { get; set; }

        public DeviceFlags DeviceFlags { get; set; }
    }
}
