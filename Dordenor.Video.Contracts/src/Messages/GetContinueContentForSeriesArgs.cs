using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting the content to continue within one series, for the user identified
    /// by Token.
    /// </summary>
    public class GetContinueContentForSeriesArgs : IPlatformArgs, IUserArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// API may return only content relatet to specified product
        /// </summary>
        public int[] ContentIds { get; set; }

        /// <summary>
        /// Series ID
        /// </summary>
        public string SeriesId { get; set; }
    }
}
