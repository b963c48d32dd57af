/*
 * Collection entry with an optional movie count and two static cache key builders: one keyed by
 * platform, id, language and flags, the other by id, flags, language and serialized post-filter
 * args.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class CollectionResult : MediaContentResult
    {
        public int? MoviesCount { get; set; }

        public static string CacheId(string platform, int id, string language, CollectionFlags collectionFlags)
        {
            // For platform "web", id 5 and language "en" the key is
            // "entity:Dordenor.Video.Contracts.Messages.CollectionResult_platform:web_id:5_lang:en_collectionflags:"
            // followed by the flags' ToString text.
            return
                $"entity:{typeof(CollectionResult).FullName}_platform:{platform}_id:{id}_lang:{language}_collectionflags:{collectionFlags}";
        }

        public static string CacheKeyForCollectionId(int collctionId, CollectionFlags collectionFlags, string language, string serializedPostFilterArgs)
        {
            // A null serializedPostFilterArgs formats as empty text, so the key then ends in
            // "PostFilter.".
            return string.Format("CollectionService.GetCollectionsData.CollectionId.{0}.CollectionFlags.{1}.Language.{2}.PostFilter.{3}",
                collctionId, collectionFlags, language, serializedPostFilterArgs);
        }
    }
}
