/*
 * Reads a user's starting audio language and subtype from a loosely typed additional-info
 * dictionary and writes preferred audio language and subtype back as user attributes through the
 * user API service. Reading and writing use different keys and involve no shared state. A null
 * dictionary, a missing entry or an unparseable subtype all fall back to an empty
 * AudioPreferences.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class UserAudioManager : IUserAudioManager
    {
        private readonly IBelberelUserApiService belberelUserApiService;

        public UserAudioManager(IBelberelUserApiService belberelUserApiService)
        {
            this.belberelUserApiService = belberelUserApiService;
        }

        public AudioPreferences GetAudioPreferences(Dictionary<string, object> additionalInfo)
        {
            if (additionalInfo == null)
            {
                return new AudioPreferences();
            }

            // A missing key leaves the out value null, which the next lines turn into defaults.
            additionalInfo.TryGetValue("StartWithAudioLangauge", out var startWithAudioLanguage);
            additionalInfo.TryGetValue("StartWithAudioSubtype", out var startWithAudioSubTypeObj);

            // A null or empty value yields an empty language code.
            var defaultLanguageCode = !string.IsNullOrEmpty((string)startWithAudioLanguage) ? (string)startWithAudioLanguage : string.Empty;
            // The subtype is parsed from the value's text form; a missing or unrecognised value
            // gives null.
            MediaTrackSubtype? defaultSubType = Enum.TryParse(startWithAudioSubTypeObj?.ToString(), out MediaTrackSubtype startWithAudioSubtype)
                ? (MediaTrackSubtype?)startWithAudioSubtype
                : null;

            var audioPreferences = new AudioPreferences();

            // The subtype is applied only alongside a language. For example, a subtype with no
            // language returns a default AudioPreferences.
            if (!string.IsNullOrEmpty(defaultLanguageCode))
            {
                audioPreferences.DefaultLanguageCode = defaultLanguageCode;
                audioPreferences.DefaultSubType = defaultSubType;
            }

            return audioPreferences;
        }

        public async Task SetDefaultAudioSettingsAsync(string language, MediaTrackSubtype? subType)
        {
            // A null subType is sent as a null attribute value rather than being left out.
            var setAttributesArgs = new SetUserAttributesArgs()
            {
                Attributes = new Dictionary<string, object>
                {
                    { "User_PreferredAudioLanguage", language },
                    { "User_PreferredAudioSubType", subType }
                }
            };

            await belberelUserApiService.SetUserAttributesAsync(setAttributesArgs);
        }
    }
}
