/*
 * Describes a product usage limit, optionally tied to one media content, with the limit, the
 * amount used, the limit type and two flags for when to display it.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class MediaContentProductLimitResult
    {
        public int Id { get; set; }
        public int? MediaContentId { get; set; }
        public int ProductId { get; set; }
        public int Limit { get; set; }
        public int Used { get; set; }
        public LimitType LimitType { get; set; }

        public bool ShouldDisplayLimit { get; set; }
        public bool ShouldDisplayLimitWhenExceeded { get; set; }
    }
}
