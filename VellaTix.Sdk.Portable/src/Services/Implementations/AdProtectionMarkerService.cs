/*
 * Keeps a list of ad time windows and answers two questions for a playback position: whether it is
 * inside an ad, shortly before one or near its end, and where a forward seek must stop at the
 * first ad it would pass. Either UpdateMarkers overload fills the markers. Ping data is shifted to
 * be relative to the current asset's start, while the dictionary variant copies the values as
 * given. Both overloads replace the shared list, and they clear it whenever their input is
 * missing. The two ForCurrentTime methods first map the player's progress onto the marker timeline
 * for VOD, using the margin and the Android presentation delay, and then call GetAdInformation or
 * GetSkipAdInformation.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using AdProtectionMarkerAcquireContentResult = VellaTix.Contracts.Messages.AdProtectionMarkerAcquireContentResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AdProtectionMarkerService : IAdProtectionMarkerService
    {
        private readonly IPlayerManagerService playerManagerService;
        private readonly IPlayerLogic playerLogic;
        /// <summary>
        /// Lead time: the starting-type flag is raised during the 5 seconds before an ad's start.
        /// </summary>
        private const long TimeInfoBeforeStartAdInSeconds = 5;
        /// <summary>
        /// The ending-type flag is raised during the 5 seconds before an ad's stop.
        /// </summary>
        private const long TimeInfoBeforeEndAdInSeconds = 5;
        /// <summary>
        /// The list is always replaced as a whole and never edited in place; an empty list means no
        /// ad flags and no seek limits.
        /// </summary>
        private List<PlaybackConditionEntry> timeMarkers = new List<PlaybackConditionEntry>(0);

        public AdProtectionMarkerService(IPlayerManagerService playerManagerService, IPlayerLogic playerLogic)
        {
            this.playerManagerService = playerManagerService;
            this.playerLogic = playerLogic;
        }

        public void UpdateMarkers(PingResponseAdditionalData playbackConditionInfo)
        {
            // The markers are cleared when there are no adverts or when PlayerScopeIsLife is
            // false, so windows from an earlier state never apply.
            if (playbackConditionInfo?.Adverts == null || !this.playerManagerService.PlayerScopeIsLife)
            {
                this.timeMarkers = new List<PlaybackConditionEntry>(0);
                return;
            }

            // The rebuild is skipped when the incoming adverts match the stored markers on start
            // and stop under AdMarkerEqualityComparer.
            if (IsNewListEqualToPrevious(playbackConditionInfo))
            {
                return;
            }

            // The asset model is disposed after this block; a missing delegate, model, item or
            // start time leads to cleared markers.
            using (var model = this.playerManagerService.Resolve<IPlayerModelUpdater>().Model.GetCurrentAsset?.Invoke())
            {
                var asset = model?.Item;
                var timestamp = asset?.Start;
                if (timestamp == null)
                {
                    this.timeMarkers = new List<PlaybackConditionEntry>(0);
                    return;
                }

                // Example: an asset start of 1,000,000 ms gives 1,000 s, so an advert at
                // 1,120–1,150 is stored as 120–150.
                var startTimeInSeconds = (int)(timestamp.Value.ToUnixTimeMilliseconds() / 1000);
                var playbackConditionAdverts = playbackConditionInfo.Adverts;
                this.timeMarkers = playbackConditionAdverts.Select(x => new PlaybackConditionEntry()
                {
                    StartSeconds = x.StartSeconds - startTimeInSeconds,
                    StopSeconds = x.StopSeconds - startTimeInSeconds
                })
                .ToList();
            }
        }

        private bool IsNewListEqualToPrevious(PingResponseAdditionalData playbackConditionInfo)
        {
            return playbackConditionInfo.Adverts.SequenceEqual(this.timeMarkers, new AdMarkerEqualityComparer());
        }

        public void UpdateMarkers(Dictionary<string, object> additionalInfo)
        {
            // The markers are cleared when the "AdProtectionMarkers" key is missing, or when its
            // value is not an AdProtectionMarkerAcquireContentResult.
            if (!additionalInfo.TryGetValue("AdProtectionMarkers", out var adAdditionalInformation))
            {
                this.timeMarkers = new List<PlaybackConditionEntry>(0);
                return;
            }

            var result = adAdditionalInformation as AdProtectionMarkerAcquireContentResult;
            if (result == null)
            {
                this.timeMarkers = new List<PlaybackConditionEntry>(0);
                return;
            }

            // The values are copied without any shift relative to the asset start.
            this.timeMarkers = result.AdProtectionMarkers.Select(x => new PlaybackConditionEntry() { StartSeconds = x.StartSeconds, StopSeconds = x.StopSeconds }).ToList();
        }

        public AdInformation GetAdInformation(double currentTimeInSeconds)
        {
            if (this.timeMarkers == null)
            {
                return new AdInformation();
            }

            // Markers without a start take no part in any flag; this lazy query is evaluated again
            // by each Any and Where below.
            var activeMarkers = this.timeMarkers
                .Where(x => x.StartSeconds.HasValue);

            // In an ad means start <= t and either t <= stop or no stop is set. Example: a marker
            // at 100–130 is active for t from 100 to 130.
            var isAdMarkerStartedAndNotEndedRecently = activeMarkers.Any(x =>
            {
                var startSeconds = (double?)x.StartSeconds;
                return startSeconds <= currentTimeInSeconds && (currentTimeInSeconds <= x.StopSeconds || !x.StopSeconds.HasValue);
            });

            // Starting type means t lies in [start - 5, start) for some marker and t is not inside
            // any ad. Example: a start of 100 gives t from 95 up to but not including 100.
            var isAdMarkerStartingType = activeMarkers.Any(x =>
            {
                var startSeconds = ((double?)x.StartSeconds);
                return currentTimeInSeconds >= startSeconds - TimeInfoBeforeStartAdInSeconds
                    && currentTimeInSeconds < startSeconds;
            }) && !isAdMarkerStartedAndNotEndedRecently;

            var isAdMarkerEndingType = false;
            // This needs both bounds. Lifted comparisons with a null stop yield false, so a marker
            // with no stop never produces the ending flag.
            var adMarkersOnTime = activeMarkers.Where(x =>
            {
                var startSeconds = (double?)x.StartSeconds;
                var stopSeconds = (double?)x.StopSeconds;
                return currentTimeInSeconds >= startSeconds && currentTimeInSeconds <= stopSeconds;
            }).ToList();

            // When windows overlap, only the marker that starts last decides. Example: with
            // markers 100–130 and 110–125 at t = 121, the marker 110–125 is chosen, and 121 >= 120
            // sets the flag.
            if (adMarkersOnTime.Count > 1)
            {
                var lastAddMarker = adMarkersOnTime.OrderBy(x => x.StartSeconds).Last();
                var stopTimeForAd = (double?)lastAddMarker.StopSeconds - TimeInfoBeforeEndAdInSeconds;

                isAdMarkerEndingType = currentTimeInSeconds >= stopTimeForAd;
            }
            else if (adMarkersOnTime.FirstOrDefault(x => currentTimeInSeconds >= (double?)x.StopSeconds - TimeInfoBeforeEndAdInSeconds) != null)
            {
                // With a single marker on time, the flag is set in its last 5 seconds. Example: a
                // marker at 100–130 gives t from 125 to 130.
                isAdMarkerEndingType = true;
            }

            return new AdInformation
            {
                IsInAdMarker = isAdMarkerStartedAndNotEndedRecently,
                IsAdEndingTypeMarker = isAdMarkerEndingType,
                IsAdStartingTypeMarker = isAdMarkerStartingType
            };
        }

        public AdSkipInformation GetSkipAdInformation(double currentTimeInSeconds, double timeToSkip)
        {
            // A backward seek, with the current time past the target, is never limited.
            if (currentTimeInSeconds > timeToSkip)
            {
                return new AdSkipInformation { AllowedTime = double.MinValue, IsAdSkipped = false };
            }

            // Finds the earliest ad start in [current, target); the seek is stopped there.
            // Example: current 50, target 200, starts at 120 and 80 give an AllowedTime of 80.
            var firstAdMarkerByStartSeconds = this.timeMarkers.Where(x =>
                {
                    var startSeconds = (double?)x.StartSeconds;
                    return (startSeconds >= currentTimeInSeconds && startSeconds < timeToSkip);
                })
                .OrderBy(x => x.StartSeconds)
                .FirstOrDefault(x =>
                {
                    var startSeconds = (double?)x.StartSeconds;
                    return (startSeconds >= currentTimeInSeconds && startSeconds < timeToSkip);
                })?.StartSeconds;

            // A result of double.MinValue with IsAdSkipped false means no ad start lies in the
            // seek range.
            return new AdSkipInformation { AllowedTime = firstAdMarkerByStartSeconds ?? double.MinValue, IsAdSkipped = firstAdMarkerByStartSeconds != null };
        }

        public AdInformation GetInformationAboutAdForCurrentTime(PlayerModel playerModel, int startTimeshiftSecondsMargin)
        {
            if (playerModel.VideoType == Abstractions.Data.VideoType.Vod)
            {
                // For VOD, progress is shifted back by the margin to reach the marker timeline.
                var progress = (playerModel.TimeModel?.Progress ?? 0) - startTimeshiftSecondsMargin;

                if (Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.Android)
                {
                    // On Android, the suggested presentation delay is added to the position used
                    // for the checks.
                    progress += this.playerLogic.GetSuggestedPresentationDelay();
                }

                return this.GetAdInformation(progress);
            }

            // Other video types use the raw progress with no shift.
            var currentTimeInSeconds = playerModel.TimeModel?.Progress ?? 0;

            return this.GetAdInformation(currentTimeInSeconds);
        }

        public AdSkipInformation GetInformationAboutSkipAdForCurrentTime(
            PlayerModel playerModel,
            int startTimeshiftSecondsMargin,
            double seekingTime)
        {
            if (playerModel.VideoType == Abstractions.Data.VideoType.Vod)
            {
                var progress = (playerModel.TimeModel?.Progress ?? 0) - startTimeshiftSecondsMargin;

                // The seek target is moved by the same margin so that both ends share one
                // timeline; the delay is applied only to the current position.
                seekingTime -= startTimeshiftSecondsMargin;
                long suggestedDelay = 0;
                if (Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.Android)
                {
                    suggestedDelay = this.playerLogic.GetSuggestedPresentationDelay();
                    progress += suggestedDelay;
                }

                var skipAdInformation = this.GetSkipAdInformation(progress, seekingTime);

                if (skipAdInformation.IsAdSkipped)
                {
                    // Maps the allowed time back to the player timeline. Example: margin 10, delay
                    // 3 and an ad start of 80 give an AllowedTime of 87.
                    skipAdInformation.AllowedTime += startTimeshiftSecondsMargin - suggestedDelay;
                }

                return skipAdInformation;
            }

            var currentTimeInSeconds = playerModel.TimeModel?.Progress ?? 0;

            return this.GetSkipAdInformation(currentTimeInSeconds, seekingTime);
        }
    }
}
