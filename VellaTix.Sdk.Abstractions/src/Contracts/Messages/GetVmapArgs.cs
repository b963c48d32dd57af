
/*
 * Request for the VMAP of a content item, by content codename, with platform codename and token.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetVmapArgs : IPlatformArgs, IUserArgs
    {
        public string ContentCodename { get; set; }
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
    }
}
