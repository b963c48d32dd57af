using System.Collections.Generic;
using Dordenor.Search.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    public class FullTextSearchDescriptionResult
    {
        /// <summary>
        /// If it is set, it indicates, which elements has been searched as fuzzy queries, i.e. with spelling errors.
        /// It is useful when the full-text search replaced complete phrase by used terms, which has to be full-text searched in the end
        /// </summary>
        public bool HasBeenUsedFuzzySearch { get; set; }

        /// <summary>
        /// This list of terms, which has been used for full-text search in products names/descriptions/codename
        /// </summary>
        public IEnumerable<SuggestionResult> TermSuggestion { get; set; }
    }
}
