/*
 * Input for the V2 content-acquisition call. It carries the same fields as AcquireContentArgs plus
 * a device profile and an optional transaction item, and exposes the platform and user token
 * through IPlatformArgs and IUserArgs.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
    public class AcquireContentV2Args : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public ExternalEntityIdentifier Id { get; set; }
        public string MediaFileRoleCodename { get; set; }
        public string ClientIp { get; set; }
        public string DeviceKey { get; set; }
        /// <summary>
        /// Detailed information about the platform and client belonging to the platform
        /// </summary>
        public DeviceProfileParameters DeviceProfileParameters { get; set; }
        public int? TransactionItemId { get; set; }
    }
}
