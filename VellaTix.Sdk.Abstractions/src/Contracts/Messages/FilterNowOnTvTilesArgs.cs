/*
 * Asks for now-on-TV tiles for a platform and user, with a collection codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class FilterNowOnTvTilesArgs : IUserArgs, IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string CollectionCodename { get; set; }
    }
}
