using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// From and To are DateTimeOffset, so the offset travels with the value.
    /// </summary>
    public class FilterProgramTilesArgs
    {
        public DateTimeOffset From { get; set; }
        public DateTimeOffset To { get; set; }
        public IList<string> OrChannelCodenames { get; set; }
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Nullable, so "no limit given" is told apart from 0.
        /// </summary>
        public int? ProgramsLimit { get; set; }
        /// <summary>
        /// How to sort the results. Use static ProgramSortOrder.
        /// </summary>
        public ProgramSortOrderType SortOrder { get; set; }
        /// <summary>
        /// Should the result be in descending order?
        /// </summary>
        public bool SortDesc { get; set; }
        public bool LiveEventsOnly { get; set; }
    }
}
