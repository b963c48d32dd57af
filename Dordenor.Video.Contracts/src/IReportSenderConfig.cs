/*
 * Settings for sending reports: packing into an archive with a password, and which form fields are
 * shown.
 */
namespace Dordenor.Video.Contracts
{
  public interface IReportSenderConfig
  {
    bool PackToArchive { get; set; }
    string ArchivePassword { get; set; }
    bool ShowSendReportField { get; set; }
    bool ShowPackToArchiveField { get; set; }
    bool ShowRecipientField { get; set; }
  }
}
