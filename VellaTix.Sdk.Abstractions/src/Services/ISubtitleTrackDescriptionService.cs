/*
 * Description text for a subtitle track, taken from either an aliased MediaTrackResult or a
 * TileMediaTrackDto.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using MediaTrackResult = Dordenor.Video.Contracts.Messages.MediaTrackResult;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISubtitleTrackDescriptionService
	{
		string GetTrackDescription(MediaTrackResult track);
		string GetTrackDescription(TileMediaTrackDto track);
	}
}
