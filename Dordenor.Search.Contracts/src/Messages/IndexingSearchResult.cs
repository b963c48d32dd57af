/*
 * Returned by each search call; it extends the shared validation result with ids, scoring info,
 * flags and suggestions.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Search.Contracts.Messages
{
    public class IndexingSearchResult : ServiceValidationResult
    {
        public IndexingSearchResult()
        {
            TermSuggestion = new List<SuggestionResult>();
        }

        public IEnumerable<IndexId> Ids { get; set; }

        public bool IsSearchLimitExceed { get; set; }

        public bool HasScoring { get; set; }

        public double? MaxScoring { get; set; }

        public bool HasBeenUsedFuzzySearch { get; set; }

        public IEnumerable<SuggestionResult> TermSuggestion { get; set; }

        /// <summary>
        /// Unlike TermSuggestion, the constructor does not set this list, so it stays null until
        /// assigned.
        /// </summary>
        public IEnumerable<CompletionSuggestionResult> CompletionTermSuggestion { get; set; }
    }
}
