/*
 * Result of deleting a local recording, with nothing beyond the common response.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeleteLocalRecordingResponse : ServiceResponse
    {
    }
}
