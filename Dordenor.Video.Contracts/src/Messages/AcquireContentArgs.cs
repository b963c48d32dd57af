/*
 * Input for the original content-acquisition call: which content and media file role to fetch, for
 * which platform, user token, client IP and device.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class AcquireContentArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public ExternalEntityIdentifier Id { get; set; }
        public string MediaFileRoleCodename { get; set; }
        public string ClientIp { get; set; }
        public string DeviceKey { get; set; }
    }
}
