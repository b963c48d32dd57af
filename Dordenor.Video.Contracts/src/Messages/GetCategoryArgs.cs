/*
 * Request for one category by codename or by nullable id, with platform, category flags and
 * language.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoryArgs : IPlatformArgs
    {
        public string CategoryCodename { get; set; }
        public int? CategoryId { get; set; }
        public string PlatformCodename { get; set; }
        public CategoryFlags CategoryFlags { get; set; }
        public string Language { get; set; }
    }
}
