/*
 * Audio preferences read from an additional-info dictionary, and asynchronous saving of a default
 * language with a nullable aliased MediaTrackSubtype.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using MediaTrackSubtype = Dordenor.Video.Contracts.Messages.MediaTrackSubtype;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUserAudioManager
	{
		AudioPreferences GetAudioPreferences(Dictionary<string, object> additionalInfo);
		Task SetDefaultAudioSettingsAsync(string language, MediaTrackSubtype? subType);
	}
}
