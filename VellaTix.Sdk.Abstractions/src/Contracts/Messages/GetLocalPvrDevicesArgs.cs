/*
 * Request arguments for local PVR devices, carrying only a token and a platform codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetLocalPvrDevicesArgs
    {
        public string Token { get; set; }

        public string PlatformCodename { get; set; }
    }
}
