/*
 * Request listing authentication methods, scoped only by platform codename.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetAuthenticationMethodsArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
    }
}
