/*
 * Requests a page's content by codename for a platform and a user token, with an optional page
 * number and item limit for paging.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetPageContentArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string PageCodename { get; set; }
        public int? Page { get; set; }
        public int? Limit { get; set; }
    }
}
