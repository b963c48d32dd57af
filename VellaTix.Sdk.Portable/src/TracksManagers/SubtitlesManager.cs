/*
 * Builds the subtitle track list and keeps the player, the tracker and the stored preferences in
 * step with the chosen track. OnTracksLoaded rebuilds Tracks from the text media tracks behind an
 * "off" entry at index 0. It then picks the preferred language, or the track already flagged as
 * selected, or hides subtitles. Every selection goes through the base SelectTrack and then
 * UpdatePlayerData, which passes the index to the player and writes the choice back into
 * SubtitlesPreferences. Preferences loaded by SetDefaultSubtitles before OnTracksLoaded decide the
 * first choice.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using System.Linq;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.TracksManagers
{
    public class SubtitlesManager : TracksManager, ISubtitlesManager
    {
        private readonly ISubtitleTrackDescriptionService subtitleTrackDescriptionService;
        private readonly IUserSubtitlesManager userSubtitlesManager;
        private readonly ITrackersManager trackersManager;

        /// <summary>
        /// Replaced as a whole by SetDefaultSubtitles and changed field by field by
        /// UpdatePlayerData.
        /// </summary>
        public SubtitlesPreferences SubtitlesPreferences { get; private set; } = new SubtitlesPreferences();

        // ReSharper disable once UnusedMember.Global
        public SubtitlesManager(IPlayerLogic playerLogic, IStringsService stringsService, ISubtitleTrackDescriptionService subtitleTrackDescriptionService, IUserSubtitlesManager userSubtitlesManager, ITrackersManager trackersManager)
            : base(playerLogic, stringsService)
        {
            this.subtitleTrackDescriptionService = subtitleTrackDescriptionService;
            this.userSubtitlesManager = userSubtitlesManager;
            this.trackersManager = trackersManager;
        }

        public virtual void OnTracksLoaded(IEnumerable<string> subtitlesNames, IList<MediaTrackResult> mediaTracks, AssetLiveData playAssetModel)
        {
            AddSubtitlesToTracksCollection(subtitlesNames, mediaTracks, playAssetModel);

            // If no track matches the preferred language and subtype, nothing is selected and
            // HideSubtitles is not called on this path.
            if (this.SubtitlesPreferences.AreDefaultSubtitlesEnabled)
            {
                this.SelectSubtitles(this.SubtitlesPreferences.DefaultLanguageCode, this.SubtitlesPreferences.DefaultSubType);
            }
            else
            {
                // IsSelected was set from selectedTrackIndex while the list was rebuilt, so this
                // applies the earlier choice again to the new list.
                if (this.Tracks.Any(s => s.IsSelected))
                {
                    var subtitle = this.Tracks.FirstOrDefault(x => x.IsSelected);
                    this.SelectSubtitles(subtitle);
                }
                else
                {
                    this.playerLogic.HideSubtitles();
                }
            }
        }

        public void SetDefaultSubtitles(Dictionary<string, object> additionalInfo)
        {
            this.SubtitlesPreferences = this.userSubtitlesManager.GetSubtitlesPreferences(additionalInfo);
        }

        public virtual void SelectSubtitles(TrackModel trackModel)
        {
            this.SelectTrack(trackModel);
            this.UpdatePlayerData();
        }

        public virtual void SelectSubtitles(string languageCode, MediaTrackSubtype? subType)
        {
            if (this.Tracks == null)
            {
                return;
            }

            // The off entry is excluded. Language codes must match exactly, and a null subType
            // matches only tracks whose SubType is null.
            var track = this.Tracks.OfType<LanguageTrackModel>().Where(x => !x.IsTrackForOff).FirstOrDefault(t => t.LanguageCode == languageCode && t.SubType == subType);
            if (track != null)
            {
                this.SelectTrack(track);
                this.UpdatePlayerData();
            }
        }

        protected virtual void SelectTrack(string languageCode, MediaTrackSubtype? subType)
        {
        }

        private void UpdatePlayerData()
        {
            // Index 0 is the off entry. It clears the preferred language so that the next load
            // keeps subtitles hidden.
            if (this.selectedTrackIndex == 0)
            {
                this.playerLogic.HideSubtitles();
                this.SubtitlesPreferences.AreDefaultSubtitlesEnabled = false;
                this.SubtitlesPreferences.DefaultLanguageCode = string.Empty;
                this.trackersManager.SetSubtitles(false);
            }
            else if (this.selectedTrackIndex > 0)
            {
                // The player index is one lower than the track index: track Index 3 selects player
                // subtitle 2, the third text track. A negative index changes nothing.
                this.playerLogic.SelectSubtitles(this.selectedTrackIndex - 1);
                this.SubtitlesPreferences.AreDefaultSubtitlesEnabled = true;

                // If no track carries this index, the preferred language and subtype keep their
                // earlier values.
                var selectedTrack = this.Tracks.OfType<LanguageTrackModel>().FirstOrDefault(t => t.Index == this.selectedTrackIndex);
                if (selectedTrack != null)
                {
                    this.SubtitlesPreferences.DefaultLanguageCode = selectedTrack.LanguageCode;
                    this.SubtitlesPreferences.DefaultSubType = selectedTrack.SubType;
                }
                this.trackersManager.SetSubtitles(true);
            }
        }
        private void AddSubtitlesToTracksCollection(IEnumerable<string> subtitlesNames, IList<MediaTrackResult> mediaTracks, AssetLiveData playAssetModel)
        {
            // Cleared first, so that repeated loads do not stack entries.
            this.Tracks.Clear();

            // Track indexes count positions in this filtered list only, plus one for the off
            // entry.
            var subtitlesTracks = mediaTracks.Where(t => t.Type == MediaTrackType.Text).ToList();
            const TrackType trackType = TrackType.Subtitle;
            var offText = this.stringsService.Format("sdk.subtitleOff");
            this.Tracks.Add(new LanguageTrackModel
            {
                Index = 0,
                Name = offText,
                TrackType = trackType,
                IsSelected = this.selectedTrackIndex == 0,
                LanguageCode = null,
                SubType = null,
                IsTrackForOff = true
            });

            if (playAssetModel is IAccessibilityData accessibilityData)
            {
                var hasSubtitles = accessibilityData.HasSubtitles;
            }

            // A null language makes the next blank-language tracks be skipped. A skipped track
            // returns before skipNext is reset. For example, languages [null, "", "en"] keep the
            // first track and "en" at Index 3 and skip "". By contrast, ["", ""] keeps both,
            // because "" is not null.
            bool skipNext = false;
            for (int i = 0; i < subtitlesTracks.Count; i++)
            {
                var itrackResult = subtitlesTracks[i];

                if (string.IsNullOrWhiteSpace(itrackResult.Language) && skipNext)
                    continue;

                skipNext = itrackResult.Language == null;

                // Invisible tracks are not added but keep their slot, so the track Index values
                // can have gaps.
                if (itrackResult.IsVisible)
                {
                    this.Tracks.Add(new LanguageTrackModel
                    {
                        Index = i + 1,
                        Name = this.subtitleTrackDescriptionService.GetTrackDescription(itrackResult),
                        TrackType = trackType,
                        IsSelected = this.selectedTrackIndex == i + 1,
                        LanguageCode = itrackResult.Language,
                        SubType = itrackResult.SubType
                    });
                }
            }
        }
    }
}
