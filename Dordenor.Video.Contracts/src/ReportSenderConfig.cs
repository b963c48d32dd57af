/*
 * The same archive and field-visibility settings that the email and FTP sender configs carry, but
 * without the IReportSenderConfig interface.
 */
namespace Dordenor.Video.Contracts
{
    public class ReportSenderConfig
    {
        public bool PackToArchive { get; set; }
        public string ArchivePassword { get; set; }
        public bool ShowSendReportField { get; set; }
        public bool ShowPackToArchiveField { get; set; }
        public bool ShowRecipientField { get; set; }
    }
}
