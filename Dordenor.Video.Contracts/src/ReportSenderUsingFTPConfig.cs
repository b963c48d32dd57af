/*
 * Settings for uploading reports over FTP: target URI, credentials, port and protocol string, plus
 * the archive and field-visibility flags that the email sender also has.
 */
namespace Dordenor.Video.Contracts
{
    public class ReportSenderUsingFTPConfig : IReportSenderConfig
    {
        public string Uri { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public string Protocol { get; set; }
        public bool PackToArchive { get; set; }
        public string ArchivePassword { get; set; }
        public bool ShowSendReportField { get; set; }
        public bool ShowPackToArchiveField { get; set; }
        public bool ShowRecipientField { get; set; }
    }
}
