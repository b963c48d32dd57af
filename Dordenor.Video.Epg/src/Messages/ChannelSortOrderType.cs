namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// Numbers are explicit, so a new member must take an unused value instead of shifting these.
    /// </summary>
    public enum ChannelSortOrderType
    {
        /// <summary>
        /// Sort by order number.
        /// </summary>
        OrderNumber = 0,

        /// <summary>
        /// Sort alphabetically by channel title.
        /// </summary>
        Alphabetical = 1,

        /// <summary>
        /// Sort by stb position.
        /// </summary>
        StbPosition = 2,

        /// <summary>
        /// Sort by channel weight.
        /// </summary>
        Weight = 3,
    }
}
