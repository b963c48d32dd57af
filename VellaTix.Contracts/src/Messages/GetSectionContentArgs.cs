/*
 * Two request shapes for tile lists. One fetches a section by codename and the other fetches a
 * toplist by codename. Both carry the platform, the raw user token, a UserTokenResult and optional
 * paging.
 */
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Contracts.Messages
{
    public class GetSectionContentArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public UserTokenResult TokenResult { get; set; }
        public string SectionCodename { get; set; }
        public int? Page { get; set; }
        public int? Limit { get; set; }

    }

    /// <summary>
    /// Has the same paging fields as GetSectionContentArgs, and both Page and Limit may be null.
    /// </summary>
    public class GetToplistContentFromAlgorithmArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public UserTokenResult TokenResult { get; set; }
        public string ToplistCodename { get; set; }
        public int? Page { get; set; }
        public int? Limit { get; set; }
    }
}
