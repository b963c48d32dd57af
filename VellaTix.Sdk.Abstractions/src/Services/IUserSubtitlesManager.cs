/*
 * Subtitle preferences read from an additional-info dictionary, and asynchronous saving of a
 * default language, a nullable aliased MediaTrackSubtype and a track-off flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using MediaTrackSubtype = Dordenor.Video.Contracts.Messages.MediaTrackSubtype;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUserSubtitlesManager
	{
		SubtitlesPreferences GetSubtitlesPreferences(Dictionary<string, object> additionalInfo);
		Task SetDefaultSubtitlesSettingsAsync(string language, MediaTrackSubtype? subType, bool trackModelIsOff);
	}
}
