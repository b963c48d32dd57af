/*
 * Request arguments naming a toplist by codename, with a platform codename alongside it.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class GetToplistContentArgs
    {
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Codename of toplist
        /// </summary>
        public string ToplistCodename { get; set; }
    }
}
