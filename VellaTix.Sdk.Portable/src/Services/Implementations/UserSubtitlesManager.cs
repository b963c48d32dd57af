/*
 * Turns subtitle start settings held in a loosely typed dictionary into a SubtitlesPreferences
 * object, and saves the user's chosen subtitle settings as user attributes through the injected
 * API service. Reading uses the "StartWith…" keys, while saving writes "User_…" attributes.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class UserSubtitlesManager : IUserSubtitlesManager
    {
        /// <summary>
        /// Used only by the save method.
        /// </summary>
        private readonly IBelberelUserApiService belberelUserApiService;

        public UserSubtitlesManager(IBelberelUserApiService belberelUserApiService)
        {
            this.belberelUserApiService = belberelUserApiService;
        }

        public SubtitlesPreferences GetSubtitlesPreferences(Dictionary<string, object> additionalInfo)
        {
            // With no dictionary, the caller gets a default preferences object.
            if (additionalInfo == null)
            {
                return new SubtitlesPreferences();
            }

            // A missing key leaves its out value null, which the checks below handle.
            additionalInfo.TryGetValue("StartWithSubtitlesEnabled", out var subtitlesEnabled);
            additionalInfo.TryGetValue("StartWithSubtitleLanguage", out var subtitlesLanguage);
            additionalInfo.TryGetValue("StartWithSubtitleSubtype", out var subtitlesSubType);

            // The casts throw InvalidCastException if a key holds another type, such as a string
            // "true".
            var areDefaultSubtitlesEnabled = subtitlesEnabled != null ? (bool) subtitlesEnabled : false;
            var languageCode = !string.IsNullOrEmpty((string) subtitlesLanguage) ? (string) subtitlesLanguage : string.Empty;

            // Parses the value's text, so either an enum value or its name works; a missing or
            // unparseable value gives null.
            MediaTrackSubtype? subType = Enum.TryParse(subtitlesSubType?.ToString(), out MediaTrackSubtype result) ? result : default(MediaTrackSubtype?);
            var preferences = new SubtitlesPreferences
            {
                AreDefaultSubtitlesEnabled = areDefaultSubtitlesEnabled,
            };

            // The subtype is kept only along with a language, so a subtype on its own is dropped.
            if (!string.IsNullOrEmpty(languageCode))
            {
                preferences.DefaultLanguageCode = languageCode;
                preferences.DefaultSubType = subType;
            }

            return preferences;
        }

        /// <summary>
        /// Sends all three attributes in a single call, passing null language or subtype through
        /// unchanged.
        /// </summary>
        public async Task SetDefaultSubtitlesSettingsAsync(string language, MediaTrackSubtype? subType, bool trackModelIsOff)
        {
            await belberelUserApiService
                .SetUserAttributesAsync(new SetUserAttributesArgs
                {
                    Attributes = new Dictionary<string, object>()
                    {
                        { "User_PreferredCaptionsLanguage", language },
                        { "User_PreferredCaptionsSubType", subType },
                        { "User_CaptionsDisabled", trackModelIsOff }
                    }
                });
        }
    }
}
