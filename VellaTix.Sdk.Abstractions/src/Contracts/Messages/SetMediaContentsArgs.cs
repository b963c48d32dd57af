namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Request to put media contents into the playlist named by PlaylistCodename.
    /// </summary>
    public class SetMediaContentsArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }

        /// <summary>
        /// List of Media Content Ids to be included in personal channel
        /// </summary>
        public Dordenor.Common.EntityIdentifier[] ContentEntityIds { get; set; }

        /// <summary>
        /// Target playlist codename
        /// </summary>
        public string PlaylistCodename { get; set; }

        /// <summary>
        /// User access token
        /// </summary>
        public string TokenValue { get; set; }
    }
}
