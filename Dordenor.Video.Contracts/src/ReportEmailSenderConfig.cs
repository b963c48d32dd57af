/*
 * Settings for emailing reports: recipient and reply-to addresses, optional archive packing with a
 * password, and flags choosing which fields are shown.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
    public class ReportEmailSenderConfig : IReportSenderConfig
    {
        public List<string> RecipientEmailAddresses { get; set; }
        public List<string> ReplyToEmailAddresses { get; set; }
        public bool PackToArchive { get; set; }
        public string ArchivePassword { get; set; }
        public bool ShowSendReportField { get; set; }
        public bool ShowPackToArchiveField { get; set; }
        public bool ShowRecipientField { get; set; }
    }
}
