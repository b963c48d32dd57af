using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Page is 1-based, so the default of 0 is not a valid page.
    /// </summary>
    public class FilterTilesArgs
    {
        /// <summary>
        /// Codename of platform to use for query filtering.
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Requested results page number. 1 based.
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Number of results per page.
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Sorting criteria for the results.
        /// </summary>
        public List<SortInfo> Sort { get; set; }
    }

    /// <summary>
    /// One sort criterion for FilterTilesArgs.
    /// </summary>
    public class SortInfo
    {
        public string Field { get; set; }

        public SortDirection Direction { get; set; }

        public bool IsRaw { get; set; }
        /// <summary>
        /// The title DB field need to be ordered by using collation.
        /// </summary>
        public bool ShouldUseCollation => Field == "Title";
    }

}
