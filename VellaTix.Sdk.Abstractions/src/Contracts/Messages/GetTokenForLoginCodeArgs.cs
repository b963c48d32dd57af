/*
 * Request that exchanges a login code and a login key for a token on a given platform.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTokenForLoginCodeArgs
    {
        public string LoginCode { get; set; }
        public string LoginKey { get; set; }
        public string PlatformCodename { get; set; }
    }
}
