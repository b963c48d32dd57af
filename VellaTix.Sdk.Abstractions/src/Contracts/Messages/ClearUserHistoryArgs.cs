/*
 * Request to clear a user's history, given a token and platform codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ClearUserHistoryArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }
}
