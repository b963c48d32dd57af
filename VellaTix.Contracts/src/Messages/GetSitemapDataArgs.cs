/*
 * Paging request for sitemap data; both the page number and the limit are optional.
 */
namespace VellaTix.Contracts.Messages
{
    public class GetSitemapDataArgs
    {
        public int? Page { get; set; }
        public int? Limit { get; set; }
    }
}
