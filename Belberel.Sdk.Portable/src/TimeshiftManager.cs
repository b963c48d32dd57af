/*
 * Keeps the seek and timeshift state of one player model in step with the player, the user's
 * channel list and the configuration. SetupModelForTimeshift has to run first. It adopts the model
 * that every other method reads, decides whether timeshift is allowed and for how long, sets the
 * seek flags and, for live video, widens the start time and computes the duration. The seek
 * methods then turn a position on that timeline into a player progress. For live timeshift,
 * SetTimeshiftedProgress maps that position against the player's buffer, clamps it to the allowed
 * window and the live margin, and may raise a start-over toast.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using System;
using System.Linq;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using DisabledPlayerFeatures = VellaTix.Sdk.Abstractions.Contracts.Messages.DisabledPlayerFeatures;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class TimeshiftManager : ITimeshiftManager
    {
        private readonly IConfigurationContainer<BelberelSdkConfiguration> playerConfigurationContainer;
        private readonly IPlayerLogic playerLogic;
        private readonly ISettingsManager settingsManager;
        private readonly IUserManager userManager;
        private readonly IToastService toastService;
        private readonly IStringsService stringsService;
        private readonly IChromecastService chromecastService;
        private readonly ITrackersManager trackersManager;
        /// <summary>
        /// Replaced by SetupModelForTimeshift; until then every method reads this default model.
        /// </summary>
        private PlayerModel playerModel = new PlayerModel();
        /// <summary>
        /// Set by InitializeSeekingFlags; it stays None until that runs, so forward seeks are not
        /// refused before then.
        /// </summary>
        private DisabledPlayerFeatures disabledPlayerFeatures = DisabledPlayerFeatures.None;

        public TimeshiftManager(
            IConfigurationContainer<BelberelSdkConfiguration> playerConfigurationContainer,
            IPlayerLogic playerLogic,
            ISettingsManager settingsManager,
            IUserManager userManager,
            IToastService toastService,
            IStringsService stringsService,
            IChromecastService chromecastService,
            ITrackersManager trackersManager
        ) {
            this.playerConfigurationContainer = playerConfigurationContainer;
            this.playerLogic = playerLogic;
            this.settingsManager = settingsManager;
            this.userManager = userManager;
            this.toastService = toastService;
            this.stringsService = stringsService;
            this.chromecastService = chromecastService;
            this.trackersManager = trackersManager;

            // Read once here, so this instance does not pick up later changes to these settings.
            StartTimeTimeshiftSecondsMargin = settingsManager.GetSetting<int>(
                "Belberel.Player.Common.Config.StartTimeTimeshiftSecondsMargin",
                300);
            BackwardScrollSeconds = settingsManager.GetSetting<int>(
                "Belberel.Player.Common.Config.BackwardScrollSeconds",
                15);
            ForwardScrollSeconds = settingsManager.GetSetting<int>(
                "Belberel.Player.Common.Config.ForwardScrollSeconds",
                30);
            StartTimeMinutesMargin = settingsManager.GetSetting<int>("Video.Pvr.General.StartTimeMinutesMargin", 5);
            StopTimeMinutesMargin = settingsManager.GetSetting<int>("Video.Pvr.General.StopTimeMinutesMargin", 5);
        }

        #region ITimeshiftManager implementation

        /// <summary>
        /// Recomputed on every read from the player's suggested presentation delay, truncated to
        /// whole seconds.
        /// </summary>
        public int LiveBufferMarginSeconds => (int)playerLogic.GetSuggestedPresentationDelay();

        public int StartTimeTimeshiftSecondsMargin { get; private set; }
        public int BackwardScrollSeconds { get; private set; }
        public int ForwardScrollSeconds { get; private set; }
        public int StartTimeMinutesMargin { get; private set; }
        public int StopTimeMinutesMargin { get; private set; }

        /// <summary>
        /// True only when a timeshift window exists and playback is further behind the buffer end
        /// than that window plus the live margin. For example, a 3600 s window and a 20 s margin
        /// need more than 3620 s behind.
        /// </summary>
        public bool CheckIsBeforeAllowedBuffer()
        {
            var result = false;
            if (!playerModel.TimeshiftModel.AllowedTimeShiftSeconds.HasValue)
            {
                return result;
            }
            if (GetTimeFromBufferEnd() > playerModel.TimeshiftModel.AllowedTimeShiftSeconds + LiveBufferMarginSeconds)
            {
                result = true;
            }
            return result;
        }


        public void ForceTimeshiftEnabledState(bool timeshiftState)
        {
            playerModel.TimeshiftModel.IsTimeshiftEnabled = timeshiftState;
        }

        /// <summary>
        /// For live video this returns the seconds since startTime, reduced by the live margin when
        /// timeshift is on, or 0 without a start time. Other types ask the player. For example, a
        /// start 600 s ago with a 20 s margin gives 580.
        /// </summary>
        public long GetBufferedProgress(DateTimeOffset? startTime)
        {
            long result = 0;
            if (playerModel.VideoType == VideoType.Live)
            {
                if (startTime.HasValue)
                {
                    result = (long)(DateTimeOffset.Now - startTime.Value).TotalSeconds;
                    if (playerModel.TimeshiftModel.IsTimeshiftEnabled)
                    {
                        result -= LiveBufferMarginSeconds;
                    }
                }
            }
            else
            {
                result = playerLogic.GetBufferedProgress();
            }
            return result;
        }

        /// <summary>
        /// Gives the seconds behind live. This is 0 unless the video is live with timeshift; while
        /// casting it is the cast session's offset; otherwise it is the player's duration minus its
        /// live progress.
        /// </summary>
        public int GetTimeShiftOffsetSeconds()
        {
            if (playerModel.VideoType != VideoType.Live || !playerModel.TimeshiftModel.IsTimeshiftEnabled)
            {
                return 0;
            }
            if (chromecastService.IsCastingMedia)
            {
                var timeShiftOffset = chromecastService.GetTimeShiftOffset();
                return (int)timeShiftOffset.TotalSeconds;
            }

            var progress = (int)(playerLogic?.GetProgressForLive() ?? 0);
            return (int)(playerLogic?.GetDuration() ?? 0) - progress;
        }

        /// <summary>
        /// Wall-clock seconds from startTime to the position now playing: the start is pushed later
        /// by the distance behind the buffer end. For example, a start 1000 s ago with 120 s behind
        /// gives 880.
        /// </summary>
        public double GetTimeshiftedProgress(DateTimeOffset? startTime)
        {
            if(startTime == null)
            {
                return 0.0;
            }
            var timeFromBufferEnd = GetTimeFromBufferEnd();
            return (DateTimeOffset.Now - startTime.Value.AddSeconds(timeFromBufferEnd)).TotalSeconds;
        }
        /// <summary>
        /// Steps back BackwardScrollSeconds from the model's progress and does nothing at progress
        /// 0 or below. It returns the requested target, not the position SeekToTime settles on.
        /// </summary>
        public double SeekBackward()
        {
            double result = 0;
            if (playerModel.TimeModel.Progress > 0)
            {
                result = playerModel.TimeModel.Progress - BackwardScrollSeconds;
                SeekToTime(result);
            }
            return result;
        }
        /// <summary>
        /// Like SeekBackward, it returns the requested target even when SeekToTime refuses or
        /// clamps it.
        /// </summary>
        public double SeekForward()
        {
            double result = 0;
            if (playerModel.TimeModel.Progress > 0)
            {
                result = playerModel.TimeModel.Progress + ForwardScrollSeconds;
                SeekToTime(result);
            }
            return result;
        }
        /// <summary>
        /// Asks for a position at the full timeline duration. When the event's end lies in the
        /// future, that is past live, so SetTimeshiftedProgress clamps it to the live edge and
        /// leaves timeshift mode.
        /// </summary>
        public void SeekToLive()
        {
            if (playerModel.VideoType == VideoType.Live)
            {
                if (playerModel.TimeModel.Duration != null)
                {
                    SetTimeshiftedProgress(playerModel.TimeModel.Duration.TotalSeconds);
                }
            }
        }
        /// <summary>
        /// A forward seek is refused (the current progress is returned) while the channel disables
        /// seeking forward, unless forceSeek is set.
        /// </summary>
        public double SeekToTime(double seekSeconds, bool forceSeek = false)
        {
            if (!forceSeek && IsSeekingForwardDisabled() && seekSeconds > playerModel.TimeModel.Progress)
            {
                return playerModel.TimeModel.Progress;
            }

            // Live timeshift maps the target through the buffer and then refreshes CanSeekBackward
            // from the model's progress. The requested value is returned, not the clamped one.
            if (playerModel.VideoType == VideoType.Live && playerModel.TimeshiftModel.IsTimeshiftEnabled)
            {
                SetTimeshiftedProgress(seekSeconds);
                UpdateTimeshiftFlag();
                return seekSeconds;
            }
            // For non-live video, targets at or past the end are pulled to one second before it;
            // for example, a duration of 3600 and a target of 3700 give 3599.
            if (playerModel.VideoType != VideoType.Live)
            {
                if (playerModel.TimeModel.Duration != null)
                {
                    if (seekSeconds >= playerModel.TimeModel.Duration.TotalSeconds)
                    {
                        playerLogic.SetProgress((int)playerModel.TimeModel.Duration.TotalSeconds - 1);
                        return playerModel.TimeModel.Duration.TotalSeconds - 1;
                    }
                }
                // The int cast drops any fractional second.
                playerLogic.SetProgress((int)seekSeconds);
            }

            // Live video without timeshift reaches this line without touching the player.
            return seekSeconds;
        }

        /// <summary>
        /// Reads the player features the user's channel disables and clears the matching seek flags.
        /// </summary>
        public void InitializeSeekingFlags()
        {
            // With no profile, no channel list or no matching channel, this falls back to None.
            disabledPlayerFeatures = userManager.UserProfile?.AvailableChannels?
                .FirstOrDefault(s => s.Id == playerModel.AssetDetails?.ChannelLiveData?.Id)?.DisabledPlayerFeatures ?? DisabledPlayerFeatures.None;

            // These flags are only cleared here; setting them back to true is left to setup and
            // the seek paths.
            if (disabledPlayerFeatures.HasFlag(DisabledPlayerFeatures.SeekingForwardDisabled))
            {
                playerModel.TimeshiftModel.CanSeekForward = false;
            }

            if (disabledPlayerFeatures.HasFlag(DisabledPlayerFeatures.SeekingBackwardDisabled))
            {
                playerModel.TimeshiftModel.CanSeekBackward = false;
            }
        }

        public bool IsSeekingForwardDisabled()
        {
            return disabledPlayerFeatures.HasFlag(DisabledPlayerFeatures.SeekingForwardDisabled);
        }

        /// <summary>
        /// While casting a live channel with timeshift, the cast session's offset tells whether
        /// playback is behind live, and so whether seeking forward makes sense.
        /// </summary>
        public void UpdateChromecastTimeshift()
        {
            if (playerModel.VideoType != VideoType.Live || !playerModel.TimeshiftModel.IsTimeshiftEnabled)
            {
                return;
            }

            playerModel.TimeshiftModel.IsInTimeShiftMode = GetTimeShiftOffsetSeconds() > 0;
            playerModel.TimeshiftModel.CanSeekForward = playerModel.TimeshiftModel.IsInTimeShiftMode && !IsSeekingForwardDisabled();
            UpdateTimeshiftFlag();
        }

        public void SetupModelForTimeshift(PlayerModel playerModel, bool allowSeekOnStartup)
        {
            this.playerModel = playerModel;
            // AssetDetails is set on the main thread and can still be unset or the previous asset
            // here, so the asset being set up is read from the store.
            using var current = this.playerModel.GetCurrentAsset();

            // The window is looked up only when timeshift is on; otherwise it is null, which
            // CheckIsBeforeAllowedBuffer treats as no limit.
            this.playerModel.TimeshiftModel.IsTimeshiftEnabled = GetIsTimeshiftEnabled(current.Item);
            this.playerModel.TimeshiftModel.AllowedTimeShiftSeconds = this.playerModel.TimeshiftModel.IsTimeshiftEnabled
                ? GetAllowedTimeshiftSeconds(current.Item)
                : null;

            // Seeking is always possible for non-live video, and for live only with timeshift.
            // Backward seeking for non-live needs a positive start position. Forward seeking
            // starts true only for non-live; live gains it once SetTimeshiftedProgress puts
            // playback behind live.
            this.playerModel.TimeshiftModel.CanSeek = this.playerModel.VideoType != VideoType.Live
                                                      || ((this.playerModel.VideoType == VideoType.Live) && this.playerModel.TimeshiftModel.IsTimeshiftEnabled);
            this.playerModel.TimeshiftModel.CanSeekBackward = (this.playerModel.VideoType != VideoType.Live) ?
                                                              (this.playerModel.TimeModel.StartPositionSpan != null) && (this.playerModel.TimeModel.StartPositionSpan > TimeSpan.FromSeconds(0)) :
                                                              this.playerModel.TimeshiftModel.CanSeek;
            this.playerModel.TimeshiftModel.CanSeekForward = this.playerModel.VideoType != VideoType.Live;
            // The slider ignores input whenever seeking is not possible.
            this.playerModel.TimeshiftModel.IsSliderInputTransparent = !this.playerModel.TimeshiftModel.CanSeek;

            if (this.playerModel.VideoType != VideoType.Live) return;

            if (this.playerModel.TimeshiftModel.IsTimeshiftEnabled)
            {
                // The start moves earlier by the margin (300 s by default), so the timeline covers
                // a lead-in and a 3600 s event becomes 3900 s long. Value throws if no start time
                // is set.
                this.playerModel.TimeModel.StartTimeValue = this.playerModel.TimeModel.StartTimeValue.Value.AddSeconds(-StartTimeTimeshiftSecondsMargin);
                this.playerModel.TimeModel.Duration =
                    (this.playerModel.TimeModel.EndTimeValue -
                    this.playerModel.TimeModel.StartTimeValue).GetValueOrDefault();

                // Jumps to live only when the incoming model already says it is in timeshift mode.
                if (allowSeekOnStartup && this.playerModel.TimeshiftModel.IsInTimeShiftMode)
                {
                    SeekToLive();
                }
            }
            else
            {
                // Without timeshift, the duration is simply end minus start, or zero when either
                // is missing.
                this.playerModel.TimeModel.Duration =
                    (this.playerModel.TimeModel.EndTimeValue -
                    this.playerModel.TimeModel.StartTimeValue).GetValueOrDefault();
            }
        }

        /// <summary>
        /// Live video starts at the margin, which is the real event start on the widened timeline.
        /// VOD starts after StartTimeMinutesMargin minutes (300 s by default), and catch-up and
        /// additional content start at 0. Any other type throws.
        /// </summary>
        public int StartOver()
        {
            int startOverTime;
            switch (playerModel.VideoType)
            {
                case VideoType.Live:
                    startOverTime = StartTimeTimeshiftSecondsMargin;
                    break;
                case VideoType.Vod:
                    startOverTime = StartTimeMinutesMargin * 60;
                    break;
                case VideoType.Catchup:
                case VideoType.AdditionalContent:
                    startOverTime = 0;
                    break;
                default:
                    throw new Exception("VideoType not valid");
            }
            SeekToTime(startOverTime);
            return startOverTime;
        }

        public void UpdateTimeshiftFlag()
        {
            if (playerModel?.TimeshiftModel == null || playerModel?.TimeModel == null)
            {
                return;
            }

            // Backward seeking is allowed exactly when the model's progress is above zero.
            playerModel.TimeshiftModel.CanSeekBackward = 0.0 < playerModel.TimeModel.Progress;
        }

        #endregion

        #region private logic

        /// <summary>
        /// Seconds behind the buffer end: player duration minus live progress, both truncated.
        /// </summary>
        private int GetTimeFromBufferEnd()
        {
            var progress = (int)playerLogic.GetProgressForLive();
            return (int)playerLogic.GetDuration() - progress;
        }

        /// <summary>
        /// The stored tile carries no timeshift flag or window of its own; the user's channel
        /// entry and the configuration decide.
        /// </summary>
        private bool GetIsTimeshiftEnabled(AssetLiveData playAssetModel)
        {
            var timeshiftEnabled = true;
            // With no channel list, Any is skipped and the value is true, so configuration alone
            // decides. With a list, the asset's channel must be present and flagged.
            var channelTimeshiftEnabled = userManager.UserProfile.AvailableChannels?.Any(s =>
                s.Id == playAssetModel.ChannelLiveData?.Id && s.TimeshiftEnabled) ?? true;

            return timeshiftEnabled &&
                   channelTimeshiftEnabled &&
                   playerConfigurationContainer.Configuration.IsTimeshiftEnabled;
        }

        private int? GetAllowedTimeshiftSeconds(AssetLiveData assetModel)
        {
            // The window comes from the user's entry for the asset's channel and is null when no
            // entry matches.
            var channelTimeshiftSeconds = userManager.UserProfile.AvailableChannels?
                .FirstOrDefault(s => s.Id == assetModel.ChannelLiveData?.Id)
                ?.TimeshiftSeconds;

            int? assetTimeshiftSeconds = null;

            int? allowedTimeshift;

            if (channelTimeshiftSeconds != null && assetTimeshiftSeconds != null)
            {
                allowedTimeshift = Math.Min(channelTimeshiftSeconds.Value, assetTimeshiftSeconds.Value);
            }
            else
            {
                allowedTimeshift = (channelTimeshiftSeconds == null) ? assetTimeshiftSeconds : channelTimeshiftSeconds;
            }

            return allowedTimeshift;
        }

        private void SetTimeshiftedProgress(double timeshiftProgressSeconds)
        {
            // Without a start time there is no timeline to map, so the player is not moved.
            if (!playerModel.TimeModel.StartTimeValue.HasValue)
            {
                return;
            }
            // A negative target is clamped to the timeline start, which also ends backward
            // seeking.
            if (timeshiftProgressSeconds < 0)
            {
                timeshiftProgressSeconds = 0;
                playerModel.TimeshiftModel.CanSeekBackward = false;
            }
            var duration = (int)playerLogic.GetDuration();

            // A zero player duration means there is no buffer to map onto, so this returns before
            // the mode flags change.
            if (duration == 0)
            {
                return;
            }

            // Playback is assumed to be behind live here; the live-edge clamp below reverses this.
            playerModel.TimeshiftModel.IsInTimeShiftMode = true;
            playerModel.TimeshiftModel.CanSeekForward = true;
            // secondsFromEventStart is how far the target lies behind now, and progressSeconds
            // places it on the buffer counted back from its end. For example, a start 1000 s ago
            // and a target of 400 s give 600 s behind, which is 3000 on a 3600 s buffer.
            var secondsFromEventStart =
                (int)(DateTimeOffset.Now - playerModel.TimeModel.StartTimeValue.Value.AddSeconds(timeshiftProgressSeconds)).TotalSeconds;

            var progressSeconds = duration - secondsFromEventStart;

            var bufferMarginSeconds = LiveBufferMarginSeconds;
            var allowedTimeShiftSeconds = playerModel.TimeshiftModel.AllowedTimeShiftSeconds;

            // With a window, a target further back than window plus margin is pinned to that
            // oldest point; for example, window 1800, margin 20 and buffer 3600 give 1780. Without
            // a window, progress below the margin is raised to the margin. Both cases may show the
            // start-over toast.
            if (allowedTimeShiftSeconds != null)
            {
                if (secondsFromEventStart > allowedTimeShiftSeconds + bufferMarginSeconds)
                {
                    progressSeconds = duration - allowedTimeShiftSeconds.Value - bufferMarginSeconds;
                    TryDisplayStartoverAlert(timeshiftProgressSeconds);
                }
            }
            else if (progressSeconds < bufferMarginSeconds)
            {
                progressSeconds = bufferMarginSeconds;
                TryDisplayStartoverAlert(timeshiftProgressSeconds);
            }

            // A target too close to live is held margin seconds back from the buffer end,
            // timeshift mode is left, and the trackers are told about a seek to live.
            if (progressSeconds > duration - bufferMarginSeconds)
            {
                progressSeconds = duration - bufferMarginSeconds;
                playerModel.TimeshiftModel.IsInTimeShiftMode = false;
                playerModel.TimeshiftModel.CanSeekForward = false;
                trackersManager.HandleSeekToLivePressed();
            }

            // progressSeconds is on the live-progress scale, and adding the gap between
            // GetProgress and GetProgressForLive converts it to the value SetProgress expects.
            var targetProgress = (int)playerLogic.GetProgress() - (int)playerLogic.GetProgressForLive();

            playerLogic.SetProgress(progressSeconds + targetProgress);
        }

        void TryDisplayStartoverAlert(double assetProgressSeconds)
        {
            // The toast appears only when the requested position is within the start margin, which
            // means at or before the real event start.
            if (assetProgressSeconds <= StartTimeTimeshiftSecondsMargin)
            {
                toastService.ShowToast(stringsService.Format("sdk.startOverWarning"), ToastLength.Short);
            }
        }
        #endregion
    }
}
