namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for listing toplists, narrowed by platform and flags.
    /// </summary>
    public class GetToplistsArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Special options that can be used for fetching toplists, for example fetching toplists that are on main page or are for special purpose like error pages etc.
        /// </summary>
        public ToplistFlags ToplistFlags { get; set; }
    }
}
