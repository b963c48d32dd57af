namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Values are explicit, so members can be reordered without changing what is sent.
    /// </summary>
    public enum ChannelSortOrderType
    {
        /// <summary>
        /// Default TVPLAYER SortingMode value (channels order by StbPosition if defined for channel or OrderNumber)
        /// </summary>
        OrderNumber = 0,
        /// <summary>
        /// Sort by Channel Name (alphabetical).
        /// </summary>
        Alphabetical = 1,
        /// <summary>
        /// Channel without StbPosition will be at the end of list.
        /// </summary>
        StbPosition = 2
    }
}
