/*
 * Request for a user's rights on a platform, by token and platform codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserRightsArgs : IUserArgs, IPlatformArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }
}
