/*
 * Arguments for a now-on-TV tile query: platform, token and collection codename, exposed through
 * IUserArgs and IPlatformArgs.
 */
using Dordenor.Video.Contracts;

namespace Dordenor.Video.Epg.Messages
{
    public class FilterNowOnTvTilesArgs : IUserArgs, IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string CollectionCodename { get; set; }
    }
}
