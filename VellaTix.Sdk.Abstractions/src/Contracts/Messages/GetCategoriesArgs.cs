using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetCategoriesArgs
    {
        /// <summary>
        /// Get categories only CategoryTiles with this TileType.
        /// </summary>
        public IList<string> TileTypes { get; set; }
        /// <summary>
        /// Get only categories with this CategoryType.
        /// </summary>
        public IList<string> CategoryTypes { get; set; }
        /// <summary>
        /// Codename of platform to use for query filtering.
        /// </summary>
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Codenames of categories that the category needs to have at least one of selected types.
        /// </summary>
        public IList<string> OrCategoryCodenames { get; set; }
        /// <summary>
        /// Codenames of categories that the category needs to have this selected types.
        /// </summary>
        public IList<string> AndCategoryCodenames { get; set; }
        /// <summary>
        /// Codenames of collection on the which categories based.
        /// </summary>
        public IList<string> OrCollectionCodenames { get; set; }
        /// <summary>
        /// Codename of product for filtering
        /// </summary>
        public string ProductCodename { get; set; }
        /// <summary>
        /// Product type for filtering, only for Plan and Context
        /// </summary>
        public ProductType? ProductType { get; set; }
        /// <summary>
        /// User token for login.
        /// </summary>
        public string UserToken { get; set; }
        /// <summary>
        /// Set false for show all category tile, set null for deprecated endpoint
        /// </summary>
        public bool? IsPurchased { get; set; } = false;
    }
}
