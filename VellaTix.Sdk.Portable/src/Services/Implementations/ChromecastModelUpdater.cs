/*
 * Keeps the Chromecast service's shared model in sync with the cast session. StartUpdating
 * subscribes to the service's player-status and progress streams, whose callbacks set play-button
 * visibility and compute progress, duration and slider texts per video type. StopUpdating drops
 * the subscriptions and resets the model, saving the play-button visibility so the next
 * StartUpdating restores it. Dispose runs StopUpdating.
 */
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ChromecastModelUpdater : IChromecastModelUpdater, IDisposable
    {
        private readonly IChromecastService chromecastService;
        private readonly IServerTime serverTime;
        private readonly ITimeshiftManager timeshiftManager;
        /// <summary>
        /// Seconds added to the live schedule start for the left slider label while timeshift is
        /// on; default 300.
        /// </summary>
        private readonly int startTimeTimeshiftSecondsMargin;
        /// <summary>
        /// Minutes subtracted from archive progress before it is shown in the left label; default
        /// 5.
        /// </summary>
        private readonly int startTimeMinutesMargin;

        private ChromecastModel Model => this.chromecastService.Model;

        private bool disposed;
        private bool isInitialized;
        private bool currentPlayButtonVisibilityState;

        private IDisposable castPlayerStatusUpdatedSubscription;
        private IDisposable castProgressUpdatedSubscription;

        public ChromecastModelUpdater(
            IChromecastService chromecastService,
            ISettingsManager settingsManager,
            IServerTime serverTime,
            ITimeshiftManager timeshiftManager)
        {
            this.chromecastService = chromecastService;
            this.serverTime = serverTime;
            this.timeshiftManager = timeshiftManager;
            this.startTimeTimeshiftSecondsMargin = settingsManager.GetSetting("Belberel.Player.Common.Config.StartTimeTimeshiftSecondsMargin", 300);
            this.startTimeMinutesMargin = settingsManager.GetSetting("Video.Pvr.General.StartTimeMinutesMargin", 5);
        }

        public virtual void StartUpdating()
        {
            // The flag stops repeated starts from subscribing twice. StopUpdating clears it, so a
            // later start subscribes again.
            if (!this.isInitialized)
            {
                this.castPlayerStatusUpdatedSubscription = this.chromecastService.OnCastPlayerStatusUpdated.Subscribe(this.UpdateCastPlayerStatus);
                this.castProgressUpdatedSubscription = this.chromecastService.OnCastProgressUpdated.Subscribe(this.UpdateSliderProgress);

                this.isInitialized = true;
            }

            this.Model.IsPlayButtonVisible = this.currentPlayButtonVisibilityState;
        }

        public virtual void StopUpdating()
        {
            this.castPlayerStatusUpdatedSubscription?.Dispose();
            this.castPlayerStatusUpdatedSubscription = null;
            this.castProgressUpdatedSubscription?.Dispose();
            this.castProgressUpdatedSubscription = null;

            this.isInitialized = false;

            this.Model.IsCasting = false;

            // Saves the visibility before hiding the button so that StartUpdating can restore it.
            this.currentPlayButtonVisibilityState = this.Model.IsPlayButtonVisible;
            this.Model.IsPlayButtonVisible = false;

            this.Model.SliderLeftText = string.Empty;
            this.Model.SliderRightText = string.Empty;
            this.Model.VideoProgress = TimeSpan.Zero;
        }

        public virtual void UpdateCastVisibleProgress(TimeSpan progress)
        {
            if (this.Model?.PlayerModel == null)
            {
                return;
            }

            // The menu is shown only when there is more than one named audio track or more than
            // one named subtitle track.
            this.Model.IsChromecastMenuVisible =
                this.Model.AudioTracks?.Where(x => !string.IsNullOrWhiteSpace(x.Name)).Count() > 1 ||
                this.Model.SubtitlesTracks?.Where(x => !string.IsNullOrWhiteSpace(x.Name)).Count() > 1;

            // Live video matches neither branch, so for live content only the menu flag changes
            // here. The slider texts set in UpdateSliderProgress stay as they are.
            if (this.Model.PlayerModel.VideoType == VideoType.Archive)
            {
                var timeshift = new TimeSpan(0, this.startTimeMinutesMargin, 0);
                var minusTimeshift = progress - timeshift;

                // The left text is progress minus the margin, with a minus sign when negative;
                // minutes are not folded into hours. With a 5-minute margin, progress 12:30 shows
                // "7:30", and with duration 65:00 the right text shows the remaining "52:30".
                this.Model.SliderLeftText = $"{(minusTimeshift.TotalSeconds < 0 ? "-" : string.Empty)}{Math.Abs((int)minusTimeshift.TotalMinutes)}{minusTimeshift:\\:ss}";

                var timeshiftRemains = this.Model.VideoDuration - progress;

                this.Model.SliderRightText = $"{(int)timeshiftRemains.TotalMinutes}{timeshiftRemains:\\:ss}";
            }
            else if (this.Model.PlayerModel.VideoType == VideoType.Vod)
            {
                // VOD labels switch from mm:ss to h:mm:ss at one hour. For example, 45 min 10 s
                // shows "45:10" and 1 h 5 min shows "1:05:00".
                this.Model.SliderLeftText = progress.TotalHours < 1 ? $"{progress:mm\\:ss}" : $"{progress:h\\:mm\\:ss}";

                var videoDuration = this.Model.VideoDuration;

                this.Model.SliderRightText = videoDuration.TotalHours < 1 ? $"{videoDuration:mm\\:ss}" : $"{videoDuration:h\\:mm\\:ss}";
            }
        }

        protected virtual void UpdateCastPlayerStatus(CastPlayerState status)
        {
            this.Model.CastPlayerState = status;
            // Only Playing and Paused change the play button; other states such as Seeking keep
            // its current visibility.
            switch (status)
            {
                case CastPlayerState.Playing:
                    this.Model.IsPlayButtonVisible = false;
                    break;
                case CastPlayerState.Paused:
                    this.Model.IsPlayButtonVisible = true;
                    break;
            }
        }

        protected virtual void UpdateSliderProgress(CastProgressData castProgressData)
        {
            // Skips updating while the user is touching the slider, when not casting, when not
            // playing, or when the receiver reports zero duration. In these cases the last shown
            // position stays.
            if (this.Model.PlayerModel == null ||
                this.Model.IsSliderTouched ||
                !this.Model.IsCasting ||
                this.Model.CastPlayerState != CastPlayerState.Playing ||
                castProgressData.Duration == 0)
            {
                return;
            }

            if (this.Model.PlayerModel.VideoType == VideoType.Live)
            {
                var endSchemaTime = this.Model.PlayerModel.TimeModel.EndTimeValue.Value;
                var startSchemaTime = this.Model.PlayerModel.TimeModel.StartTimeValue.Value;

                // With timeshift, the receiver's progress drives the slider and the start label is
                // the schedule start plus the margin (300 s shows five minutes later). Without
                // timeshift, progress is server time elapsed since the scheduled start.
                if (this.Model.PlayerModel.TimeshiftModel.IsTimeshiftEnabled)
                {
                    this.Model.VideoProgress = new TimeSpan(0, 0, (int)castProgressData.Progress);
                    this.Model.SliderLeftText = DateUtil.DateTimeOffsetFormat(startSchemaTime.AddSeconds(this.startTimeTimeshiftSecondsMargin), "HH:mm");
                }
                else
                {
                    this.Model.VideoProgress = this.serverTime.Now - startSchemaTime;
                    this.Model.SliderLeftText = DateUtil.DateTimeOffsetFormat(startSchemaTime, "HH:mm");
                }

                this.Model.VideoDuration = new TimeSpan(0, 0, (int)castProgressData.Duration);
                this.Model.SliderRightText = DateUtil.DateTimeOffsetFormat(endSchemaTime, "HH:mm");
            }
            else
            {
                this.Model.VideoDuration = new TimeSpan(0, 0, (int)(castProgressData.Duration != 0 ? (int)castProgressData.Duration : 1));
                this.Model.VideoProgress = new TimeSpan(0, 0, (int)castProgressData.Progress);
            }

            // Refreshes the labels from the progress just set, then lets the timeshift manager
            // update its Chromecast state.
            this.UpdateCastVisibleProgress(this.Model.VideoProgress);
            this.timeshiftManager.UpdateChromecastTimeshift();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set first so repeated calls do nothing. StopUpdating already disposes and
        /// nulls both subscriptions, so the disposals that follow find null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
                if (disposing)
                {
                    this.StopUpdating();
                    this.castPlayerStatusUpdatedSubscription?.Dispose();
                    this.castProgressUpdatedSubscription?.Dispose();
                }
            }
        }
    }
}
