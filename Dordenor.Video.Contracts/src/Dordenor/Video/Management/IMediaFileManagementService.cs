/*
 * Declares one operation that adds or updates a media file, taking an args message and returning a
 * response message.
 */
using Dordenor.Video.Contracts.Management;

namespace Dordenor.Video.Management
{
	public interface IMediaFileManagementService
	{
		AddOrUpdateMediaFileResponse AddOrUpdateMediaFile(AddOrUpdateMediaFileArgs args);
	}
}
