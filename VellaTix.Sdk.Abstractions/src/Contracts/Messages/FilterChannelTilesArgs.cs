namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Filter for channel tiles. The bool flags default to false, so adult and hidden-in-EPG
    /// channels are left out unless a caller asks for them.
    /// </summary>
    public class FilterChannelTilesArgs : IUserArgs
    {
        /// <summary>
        ///Logical grouping which should be used for grouping of the result. Use enum ChannelGrouping.
        /// </summary>
        public ChannelGroupingType GroupBy { get; set; }
        /// <summary>
        /// How to sort the results. Use static ChannelSortOrder.
        /// </summary>
        public ChannelSortOrderType SortOrder { get; set; }
        /// <summary>
        /// Should the result be in descending order?
        /// </summary>
        public bool SortDesc { get; set; }
        /// <summary>
        /// Codenames of channel categories that the channel needs to have at least one of selected types.
        /// </summary>
        public string[] OrChannelCategories { get; set; }
        /// <summary>
        /// Codename of platform to use for query filtering.
        /// </summary>
        public string PlatformCodename { get; set; }
        /// <summary>
        /// If true, only channels with members of category "has playable stream" will be returned.
        /// </summary>
        public bool? HasPlayableStream { get; set; }
        /// <summary>
        /// Codenames of products to filter.
        /// </summary>
        public string[] AdultProductsCodenames { get; set; }
        /// <summary>
        /// If true, channels of the category Reserved_IsAdult will be included.
        /// </summary>
        public bool IncludeAdultChannels { get; set; }
        /// <summary>
        /// If true, channels of the category Reserved_IsHiddenInEpg will be included.
        /// </summary>
        public bool IncludeHiddenEpgChannels { get; set; }
        /// <summary>
        /// Authentication token to get user data and access.
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Codenames of products the user should have purchased.
        /// </summary>
        public string[] UserProductCodenames { get; set; }
        /// <summary>
        /// Has no doc comment. Its meaning is not the same as UserProductCodenames.
        /// </summary>
        public string[] AndProductCodenames { get; set; }
        public string CollectionCodename { get; set; }
    }
}
