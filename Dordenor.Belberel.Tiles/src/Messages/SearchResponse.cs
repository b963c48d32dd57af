/*
 * Holds search results split into groups, plus tags and a fuzzy-search flag.
 */
using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class SearchResponse : ServiceResponse
    {
        /// <summary>
        /// Both lists start empty, so they are null only if a caller assigns null.
        /// </summary>
        public List<SearchGroupResult> SearchGroups { get; set; } = new List<SearchGroupResult>();
        public List<string> Tags { get; set; } = new List<string>();

        /// <summary>
        /// Признак нечеткого поиска
        /// </summary>
        public bool IsFuzzySearch { get; set; }
    }
}
