/*
 * Identifies a recording to delete by id, with user token and platform codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeleteRecordingArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public int RecordingId { get; set; }
    }
}
