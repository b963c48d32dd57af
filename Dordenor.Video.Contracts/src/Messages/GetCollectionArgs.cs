/*
 * Request for one collection by codename or by nullable id, with platform, language and collection
 * flags, in the same shape as GetCategoryArgs.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCollectionArgs : IPlatformArgs
    {
        public string CollectionCodename { get; set; }

        public int? CollectionId { get; set; }

        public string PlatformCodename { get; set; }

        public string Language { get; set; }

        public CollectionFlags CollectionFlags { get; set; }
    }
}
