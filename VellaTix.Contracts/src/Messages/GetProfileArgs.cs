/*
 * Asks for a user's profile by token on a platform, and also passes the client IP.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetProfileArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string Ip { get; set; }
    }
}
