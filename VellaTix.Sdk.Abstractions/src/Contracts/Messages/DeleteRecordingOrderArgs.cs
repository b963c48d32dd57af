/*
 * Identifies a recording order to delete by id; the nullable DeleteRelatedRecordings option may be
 * left unset.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeleteRecordingOrderArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public int RecordingOrderId { get; set; }
        public DeleteRelatedRecording? DeleteRelatedRecordings { get; set; }
    }
}
