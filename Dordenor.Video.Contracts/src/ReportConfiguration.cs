using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
    /// <summary>
    /// Simple settings of a report type: the time parameters it offers, the output formats it
    /// can produce and its conditions.
    /// </summary>
    public class ReportConfiguration
    {
        public List<string> TimeParameters { get; set; }
        public ReportFormat Formats { get; set; }
        public ReportCondition Conditions { get; set; }
    }
}
