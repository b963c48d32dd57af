/*
 * Options for a channel tile query: grouping, sort order and direction, category and product
 * codename lists, adult and hidden-channel switches, a nullable playable-stream filter, platform
 * and collection codenames, and the caller's Token. It implements IUserArgs.
 */
using Dordenor.Video.Contracts;

namespace Dordenor.Video.Epg.Messages
{
    public class FilterChannelTilesArgs : IUserArgs
    {
        public ChannelGroupingType GroupBy { get; set; }

        public ChannelSortOrderType SortOrder { get; set; }

        public bool SortDesc { get; set; }

        public string[] OrChannelCategories { get; set; }

        public string PlatformCodename { get; set; }

        public bool? HasPlayableStream { get; set; }

        public string[] AdultProductsCodenames { get; set; }

        public bool IncludeAdultChannels { get; set; }

        public bool IncludeHiddenEpgChannels { get; set; }

        public string Token { get; set; }

        public string[] UserProductCodenames { get; set; }

        public string[] AndProductCodenames { get; set; }

        public string CollectionCodename { get; set; }
    }
}
