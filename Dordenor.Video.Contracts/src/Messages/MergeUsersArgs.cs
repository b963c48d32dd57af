/*
 * Identifies the two users to merge by their token values, together with the platform codename and
 * the client IP.
 */
namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Args for user merging.
    /// </summary>
    public class MergeUsersArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public string Ip { get; set; }
        public string MainUserTokenValue { get; set; }
        public string UserToBeMergedTokenValue { get; set; }
    }
}
