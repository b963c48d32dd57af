/*
 * One generated file of a report item: its format, file name and status, with audit fields for its
 * creation and, when modified, its last change.
 */
using Dordenor.Video.Contracts.Messages;
using System;

namespace Dordenor.Video.Contracts
{
    public class ReportOutputResult
    {
        public int Id { get; set; }
        public int ReportItemId { get; set; }
        public ReportFormat Format { get; set; }
        public string Filename { get; set; }
        public ReportStatus Status { get; set; }
        public DateTimeOffset? LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTimeOffset CreateDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
