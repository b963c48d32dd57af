/*
 * Adds no fields to ServiceResponse for local recording deletion.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class DeleteLocalRecordingResponse : ServiceResponse
{
}
