/*
 * Request for a user's messages; IncludeRead chooses whether read messages are wanted too.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserMessagesArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public bool IncludeRead { get; set; }
    }
}
