using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCollectionsArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        
        /// <summary>
        /// Page and Limit default to 0 when the client omits them.
        /// </summary>
        public int Page { get; set; }

        public int Limit { get; set; }
                
        public string Language { get; set; }

        /// <summary>
        /// Returns only movies with at least one of the specified categories. If you set null then no restriction has been applied
        /// </summary>
        public int[] CategoryIds { get; set; }
        /// <summary>
        /// Codename filters sit beside the id filters. The comment above covers only the ids.
        /// </summary>
        public string[] CategoryCodenames { get; set; }

        /// <summary>
        /// Returns only movies with at least one of the specified OR-categories. If you set null then no restriction has been applied
        /// </summary>
        public int[] OrCategoryIds { get; set; }
        public string[] OrCategoryCodenames { get; set; }

        /// <summary>
        /// Excludes movies with at least one of the specified categories. If you set null then no restriction has been applied
        /// </summary>
        public int[] ExcludedCategoryIds { get; set; }
        public string[] ExcludedCategoryCodenames { get; set; }

        /// <summary>
        /// Nullable, so the absence of a sort direction can be told apart from an explicit false.
        /// </summary>
        public bool? Desc { get; set; }

        public CollectionsOrder Sort { get; set; }

        public CollectionFlags CollectionFlags { get; set; }

        /// <summary>
        /// Use this property for limitting collection results (medias, people, categories)
        /// </summary>
        public CollectionPostFilterArgs PostFilter { get; set; }

        /// <summary>
        /// Adds user context for filtering
        /// </summary>
        public string UserToken { get; set; }
    }
}
