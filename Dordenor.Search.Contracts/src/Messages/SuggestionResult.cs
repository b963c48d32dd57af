/*
 * Holds term suggestions for one original term; each option gives a suggested term, its score and
 * a frequency count. The constructor starts Options empty, not null.
 */
using System.Collections.Generic;

namespace Dordenor.Search.Contracts.Messages
{
    public class SuggestionResult
    {
        public SuggestionResult()
        {
            Options = new List<SuggestionOption>();
        }

        public string OriginalTerm { get; set; }

        public IEnumerable<SuggestionOption> Options { get; set; }
    }

    public class SuggestionOption
    {
        public string Term { get; set; }

        public double Score { get; set; }

        public int Freq { get; set; }
    }
}
