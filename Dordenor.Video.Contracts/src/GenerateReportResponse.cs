/*
 * Reply to a report generation request; the constructor starts GeneratedOutputs empty, so it is
 * non-null unless reassigned.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
    public class GenerateReportResponse : Common.ServiceResponse
    {
        public GenerateReportResponse()
        {
            GeneratedOutputs = new List<ReportOutputResult>();
        }

        public List<ReportOutputResult> GeneratedOutputs { get; set; }
    }
}
