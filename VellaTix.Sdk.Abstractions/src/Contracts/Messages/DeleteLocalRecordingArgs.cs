/*
 * Identifies a local recording by id, along with the user token.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeleteLocalRecordingArgs
    {
        public string UserToken { get; set; }
        public int RecordingId { get; set; }
    }
}
