/*
 * Names a content item, a platform and a user token, so it satisfies both IPlatformArgs and
 * IUserArgs.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckContentRightsArgs : IPlatformArgs, IUserArgs
    {
        public string ContentCodename { get; set; }
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
    }
}
