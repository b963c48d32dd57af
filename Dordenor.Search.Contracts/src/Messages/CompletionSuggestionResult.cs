/*
 * Carries completion suggestions: each result pairs an original term with its options, and each
 * option carries text, score, id and a string-to-string payload map. Both constructors start their
 * collections empty, so readers can iterate them unless a caller assigns null.
 */
using System.Collections.Generic;

namespace Dordenor.Search.Contracts.Messages
{
    public class CompletionSuggestionResult
    {
        public CompletionSuggestionResult()
        {
            Options = new List<CompletionSuggestionOption>();
        }

        public string OriginalTerm { get; set; }

        public IEnumerable<CompletionSuggestionOption> Options { get; set; }
    }

    public class CompletionSuggestionOption
    {
        public CompletionSuggestionOption()
        {
            PayloadInfo = new Dictionary<string, string>();
        }

        public string Text { get; set; }

        public double Score { get; set; }

        public int Id { get; set; }

        public Dictionary<string, string> PayloadInfo { get; set; }
    }
}
