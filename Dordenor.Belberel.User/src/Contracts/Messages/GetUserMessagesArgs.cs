/*
 * Request for a user's messages, identified by a token rather than a user id.
 */
namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class GetUserMessagesArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public bool IncludeRead { get; set; }
    }
}
