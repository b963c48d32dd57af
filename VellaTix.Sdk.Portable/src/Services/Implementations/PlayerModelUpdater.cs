/*
 * Keeps one shared PlayerModel in step with the asset being played, the player's progress and ad
 * playback. SetAssetDetails is the entry point when playback switches to a tile: it marks the old
 * and new assets in the live-data realm, fills the model's time, series, timeshift, watermark and
 * time-marker state, and tells the binge-watching, skip-intro, tracker and analytics services. The
 * playback loop then calls UpdateProgress and UpdateBufferedProgress repeatedly, while ad events
 * from an optional ads service rewrite the same position texts and the AdModel. Changes are
 * published through three subjects, and a one-shot timer hides the age-rating description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Autofac;
using Dordenor.Player.Plugins.Abstractions.Data;
using Dordenor.Player.Plugins.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Utils;
using Realms;
using Xamarin.Essentials;
using AssetType = VellaTix.Sdk.Abstractions.Data.AssetType;
using IBingeWatchingManager = VellaTix.Sdk.Abstractions.Services.IBingeWatchingManager;
using IChromecastService = VellaTix.Sdk.Abstractions.Services.IChromecastService;
using ITimeshiftManager = VellaTix.Sdk.Abstractions.Services.ITimeshiftManager;
using IUserManager = VellaTix.Sdk.Abstractions.Services.IUserManager;
namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Implements IPlayerModelUpdater over a single mutable PlayerModel; most public methods return
    /// quietly when Model is null.
    /// </summary>
    public class PlayerModelUpdater : IPlayerModelUpdater
    {
        #region Services
        private readonly IBingeWatchingManager bingeWatchingManager;
        private readonly ISkipIntroManager skipIntroManager;
        protected readonly IPlayerLogic playerLogic;
        private readonly ILiveDataDb liveDataDb;
        /// <summary>
        /// Gives access to tile DTOs, which carry time markers and episode data that the live-data
        /// records lack.
        /// </summary>
        private readonly ITilesDtoRepository tilesDtoReposiotry;
        private readonly IPlayerWatermarkService playerWatermarkService;
        private readonly IVideoProgressAnalitics videoProgressAnalitics;
        private readonly ITrackersManager trackersManager;
        private readonly ITimeshiftManager timeshiftManager;
        private readonly IChromecastService chromecastService;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;
        private readonly IDeviceConfig deviceConfig;
        private readonly IAdProtectionMarkerService adProtectionMarkerService;
        private readonly ITrackerDataInterpreter trackerDataInterpreter;
        #endregion
        
        #region Fields & Properties
        /// <summary>
        /// Emits the tile id after each asset switch that finds its live data; completed on
        /// Dispose.
        /// </summary>
        private readonly Subject<string> playerAssetUpdated = new Subject<string>();
        public IObservable<string> PlayerAssetUpdated => playerAssetUpdated;
        
        private readonly Subject<VideoType> playerVideoTypeUpdated = new Subject<VideoType>();
        public IObservable<VideoType> PlayerVideoTypeUpdated => playerVideoTypeUpdated;
        
        /// <summary>
        /// Emits the current AdModel after every ad event, including a fresh instance once an ad
        /// ends.
        /// </summary>
        private readonly Subject<AdModel> adModelUpdated = new Subject<AdModel>();
        public IObservable<AdModel> AdModelUpdated => adModelUpdated;

        private bool disposed;    
        /// <summary>
        /// Codename of the channel from the previous switch, used to tell timeshift setup whether
        /// playback stays on the same channel.
        /// </summary>
        private string lastChannelCodename;
        /// <summary>
        /// Subscription to the ads service's event stream, held so Dispose can end it; null when no
        /// ads service is registered.
        /// </summary>
        private IDisposable onAdvertEventSubscription;
        private PlayerModel modelValue;

        /// <summary>
        /// Share of the duration beyond which a saved resume position is ignored and playback
        /// starts over; for a 3600-second title that threshold is 3420 seconds.
        /// </summary>
        private const double TreatContentAsWatchedAfterPart = 0.95;
        /// <summary>
        /// Milliseconds the age-rating description stays visible before the timer hides it.
        /// </summary>
        private const int AgeRatingHideTime = 10000;
        private readonly System.Timers.Timer ageRatingTimer = new System.Timers.Timer(AgeRatingHideTime);
        /// <summary>
        /// Becomes true once the timer has run out for the current asset; after that, ads neither
        /// hide nor re-show the description.
        /// </summary>
        private bool wasAgeRatingDescriptionShownForCurrentAsset;
        private readonly IServerTime serverTime;
        /// <summary>
        /// Tile played before currentTileId, kept so its live-data flags can be reset when playback
        /// moves on.
        /// </summary>
        private string previousTileId;
        private string currentTileId;
        #endregion

        #region Constructor
        public PlayerModelUpdater(IBingeWatchingManager bingeWatchingManager,
            ISkipIntroManager skipIntroManager, IPlayerLogic playerLogic, ILiveDataDb liveDataDb,
            ITilesDtoRepository tilesDtoReposiotry,
            IPlayerWatermarkService playerWatermarkService, IVideoProgressAnalitics videoProgressAnalitics,
            ITrackersManager trackersManager, ITimeshiftManager timeshiftManager, IChromecastService chromecastService,
            ILifetimeScope scope, IStringsService stringsService, IUserManager userManager,
            IAdProtectionMarkerService adProtectionMarkerService, IDeviceConfig deviceConfig, IServerTime serverTime, ITrackerDataInterpreter trackerDataInterpreter)
        {
            this.bingeWatchingManager = bingeWatchingManager;
            this.skipIntroManager = skipIntroManager;
            this.playerLogic = playerLogic;
            this.liveDataDb = liveDataDb;
            this.tilesDtoReposiotry = tilesDtoReposiotry;
            this.playerWatermarkService = playerWatermarkService;
            this.videoProgressAnalitics = videoProgressAnalitics;
            this.trackersManager = trackersManager;
            this.timeshiftManager = timeshiftManager;
            this.chromecastService = chromecastService;
            this.stringsService = stringsService;
            this.userManager = userManager;
            this.adProtectionMarkerService = adProtectionMarkerService;
            this.deviceConfig = deviceConfig;
            this.serverTime = serverTime;
            this.deviceConfig = deviceConfig;
            this.trackerDataInterpreter = trackerDataInterpreter;

            // The ads service is optional, so ResolveOptional returns null rather than throwing
            // when none is registered, and ad handling then stays off.
            var baseAdsService = scope.ResolveOptional<IBaseAdsService>();

            if (baseAdsService?.OnAdvertEvent != null)
            {
                onAdvertEventSubscription = baseAdsService.OnAdvertEvent.Subscribe(OnAdvertEvent);
            }

            // AutoReset false makes the timer fire once per Start; System.Timers.Timer raises
            // Elapsed on a thread-pool thread, not the main thread.
            ageRatingTimer.Elapsed += ResetAgeRatingVisibility;
            ageRatingTimer.AutoReset = false;

            // Each player scope has one model, the one its pages bind to.
            Model = new PlayerModel();
        }
        #endregion
        
        #region IDisposable

        /// <summary>
        /// Standard dispose pattern; the work happens in Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Setting the flag first makes repeated Dispose calls no-ops and lets
                // SetAssetDetails stop running afterwards.
                disposed = true;

                if (disposing)
                {
                    // Clears the being-watched flags of the current asset and its series in the
                    // realm before the subjects close, so nothing stays marked as playing.
                    UpdateAssetOnChangeDetails(false);
                    // Subscribers get OnCompleted before each subject is disposed.
                    adModelUpdated.OnCompleted();
                    adModelUpdated.Dispose();

                    playerAssetUpdated.OnCompleted();
                    playerAssetUpdated.Dispose();

                    onAdvertEventSubscription?.Dispose();
                    onAdvertEventSubscription = null;

                    playerVideoTypeUpdated.OnCompleted();
                    playerVideoTypeUpdated.Dispose();

                    ageRatingTimer.Elapsed -= ResetAgeRatingVisibility;
                    ageRatingTimer.Dispose();
                }
            }
        }
        #endregion

        #region IPlayerModelUpdater: Methods
        /// <summary>
        /// Setting the model also hands it to the binge-watching and skip-intro managers, so the
        /// three always share the same instance.
        /// </summary>
        public PlayerModel Model
        {
            get => modelValue;
            set
            {
                bingeWatchingManager.Model = value;
                skipIntroManager.Model = value;
                modelValue = value;
            }
        }

        /// <summary>
        /// Subclasses override this to let the background playback notification be shown; here it
        /// is off.
        /// </summary>
        protected virtual bool IsBackgroundPlaybackNotificationEnabled => false;

        /// <summary>
        /// Order matters: the managers are reset and the tile ids shifted before the realm flags
        /// are written, because UpdateAssetOnChangeDetails reads both ids. When the tile has no
        /// live data the method stops after that step, leaving the model untouched.
        /// </summary>
        public virtual void SetAssetDetails(string tileId, VideoType videoType)
        {
            if (Model == null || disposed)
            {
                return;
            }

            bingeWatchingManager.PrepareToStartNextAsset();
            skipIntroManager.PrepareToStartAsset();

            previousTileId = currentTileId;
            currentTileId = tileId;

            // Vod and Trailer do not mark the asset as being watched; every other video type does.
            UpdateAssetOnChangeDetails(videoType != VideoType.Vod && videoType != VideoType.Trailer);

            // The find result wraps a realm handle and is disposed when the method returns, so
            // tile is only used inside this call.
            using var result = liveDataDb.Find<AssetLiveData>(tileId);
            var tile = result.Item;

            if (tile == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(tile.ChannelLiveData?.Codename))
            {
                // The last channel id is stored only for a tile tied to a channel with a codename
                // and only when the profile has an attribute dictionary.
                if (userManager.UserProfile?.Attributes != null)
                {
                    userManager.UserProfile.Attributes["LastChannelId"] = tile.ChannelLiveData.Id;
                }
            }

            playerWatermarkService.Initialize(Model, tile.Type);

            // The closure captures tileId and opens a new realm lookup on every call; callers must
            // dispose what it returns, as the ad-end handler does.
            Model.GetCurrentAsset = () => liveDataDb.Find<AssetLiveData>(tileId);

            Model.CurrentAssetId = tileId;

            // AssetDetails is assigned later on the main thread, so it may still hold the previous
            // asset while the steps below run.
            MainThread.BeginInvokeOnMainThread(() => Model.AssetDetails = Model.GetCurrentAsset().Item);
            Model.IsShowingLogo = GetIsShowingLogo(tile);
            Model.VideoType = videoType;
            Model.AdModel = new AdModel();

            // CanWatchAsset is true only for Vod or Trailer, and only when a stream is available
            // and playback is allowed.
            Model.CanWatchAsset = tile.IsStreamAvailable && tile.CanPlay &&
                                  (Model.VideoType is VideoType.Vod or VideoType.Trailer);

            UpdateTimeModel(tile);
            UpdateSeriesDetails(tile);

            // The flag is true only when the tile is a channel whose codename matches the previous
            // switch, letting the timeshift manager treat it as the same channel.
            timeshiftManager.SetupModelForTimeshift(Model,
                lastChannelCodename == tile.ChannelLiveData?.Codename && tile.AssetType == AssetType.Channel);

            if (chromecastService.Model != null)
            {
                chromecastService.Model.PlayerModel = Model;
                // CanSeek is copied after the timeshift setup because that call fills the
                // TimeshiftModel it is read from.
                chromecastService.Model.CanSeek = Model.TimeshiftModel.CanSeek;
            }

            lastChannelCodename = tile.ChannelLiveData?.Codename;

            // The DTO lookup uses currentTileId, which equals tileId at this point; an empty
            // result leaves currentTileDto null and skips the DTO-based steps.
            using var foundTile = tilesDtoReposiotry.FindTilesFromDb(
                new[] {new BaseTileArgs(currentTileId)});

            var currentTileDto = foundTile.Item?.FirstOrDefault();

            // Trackers, analytics, age rating, binge watching and skip intro only run for non-Vod,
            // non-Trailer video types.
            if (videoType != VideoType.Vod && videoType != VideoType.Trailer)
            {
                SetTrackersMetadata(tile);

                videoProgressAnalitics.NotifyAssetChange(tile.Title);

                // The timer restarts for each asset, so the description shows for a full 10
                // seconds and the shown flag starts over.
                ageRatingTimer.Stop();
                wasAgeRatingDescriptionShownForCurrentAsset = false;
                Model.IsAgeRatingDescriptionVisible = !string.IsNullOrWhiteSpace(tile.AgeRatingDescription);
                ageRatingTimer.Start();

                if (tile.AssetType == AssetType.MainContent)
                {
                    // For a main-content tile, the binge-watching manager gets the next asset's
                    // live data when one is found.
                    if (tile.NextAssetId != null)
                    {
                        using var result2 = liveDataDb.Find<AssetLiveData>(tile.NextAssetId);
                        if (result2.Item != null)
                        {
                            bingeWatchingManager.OnNextAssetLoaded(result2.Item);
                        }
                    }
                }
                else if (tile.AssetType == AssetType.Serial)
                {
                    // For a serial, the next episode comes from the tile DTO, and only when it is
                    // a VellaTixVodTileDto.
                    if (currentTileDto is VellaTixVodTileDto vodDto)
                    {
                        bingeWatchingManager.OnNextEpisodeLoaded(vodDto);
                    }
                }

                if (currentTileDto is IMediaFileTimeMarkerTile tileMediaFileTimeMarker)
                {
                    skipIntroManager.LoadAsset(tileMediaFileTimeMarker);

                    // The chapters icon depends on the media file with role "main", which may
                    // differ from the first entry used for the time-marker list.
                    Model.IsChaptersIconVisible = CheckIfChapterExistsInMainTimeMarkers(tileMediaFileTimeMarker);
                }
            }
            else
            {
                // Vod and Trailer never show the age-rating description.
                Model.IsAgeRatingDescriptionVisible = false;
                ageRatingTimer.Stop();
            }

            // Subscribers are told after the model is filled, so they read the new state.
            playerAssetUpdated.OnNext(tile.Id);
            playerVideoTypeUpdated.OnNext(Model.VideoType);

            // The notification is set up only when the player logic also implements
            // IPlaybackNotification.
            if (playerLogic is IPlaybackNotification playbackNotification)
            {
                SetupPlaybackNotification(tile, playbackNotification);
            }

            // Time markers are rebuilt for every video type whose DTO carries them, unlike skip
            // intro above.
            if (currentTileDto is IMediaFileTimeMarkerTile tileMediaFileTimeMarkerTile)
            {
                SetPlayerTimeMarkersModel(tileMediaFileTimeMarkerTile);
            }
        }

        /// <summary>
        /// Resets the marker selection and navigation, then fills TimeMarkers from the first media
        /// file's list sorted by start time, or an empty list when any link is null.
        /// </summary>
        private void SetPlayerTimeMarkersModel(IMediaFileTimeMarkerTile tileMediaFileTimeMarker)
        {
            Model.PlayerTimeMarkersModel.SelectedTimeMarker = null;

            //Disabled by default, will be enabled if any tileTimeMarkers lay outside of their boundaries
            Model.PlayerTimeMarkersModel.IsNextTimeMarkerEnabled = false;
            Model.PlayerTimeMarkersModel.IsPreviousTimeMarkerEnabled = false;

            // For clipped playback, only markers lying wholly inside the clip are kept, then
            // shifted to the clip's time. With a clip from 120 to 600 seconds, a marker at 150–200
            // becomes 30–80, while one at 100–200 is dropped.
            if (tileMediaFileTimeMarker is IClippedPlaybackData clippedTile)
            {
                Model.PlayerTimeMarkersModel.TimeMarkers = tileMediaFileTimeMarker.MediaFileTimeMarkers
                        ?.FirstOrDefault()
                        ?.TimeMarkers?.Where(x =>
                            x.StartSeconds >= clippedTile.StartTimestamp &&
                            x.StopSeconds <= clippedTile.EndTimestamp)
                        .OrderBy(x => x.StartSeconds)
                        .ToList()
                    ?? new List<TileTimeMarker>();

                //Adjust the time markers to start at 0 - Noticeable mostly on clipped assets
                foreach (var timeMarker in Model.PlayerTimeMarkersModel.TimeMarkers)
                {
                    // The same marker objects in the list are changed in place.
                    timeMarker.StartSeconds -= clippedTile.StartTimestamp;
                    timeMarker.StopSeconds -= clippedTile.StartTimestamp;
                }
            }
            else
            {
                Model.PlayerTimeMarkersModel.TimeMarkers =
                    tileMediaFileTimeMarker.MediaFileTimeMarkers?.FirstOrDefault()
                        ?.TimeMarkers?.OrderBy(x => x.StartSeconds).ToList() ?? new List<TileTimeMarker>();
            }
        }

        /// <summary>
        /// Buffered progress is measured from the time model's start value by the timeshift
        /// manager.
        /// </summary>
        public virtual void UpdateBufferedProgress()
        {
            if (Model == null)
            {
                return;
            }

            Model.TimeModel.BufferedProgress = timeshiftManager.GetBufferedProgress(Model.TimeModel.StartTimeValue);
        }
        
        public virtual void UpdateProgress()
        {
            if (Model == null)
            {
                return;
            }

            // Live progress is either the timeshifted position or the seconds since the
            // programme's start by server time; it falls back to 0 when the subtraction gives
            // null. Live playback then skips the position texts, binge watching, skip intro and ad
            // markers.
            if (Model.VideoType == VideoType.Live)
            {
                Model.TimeModel.Progress = Model.TimeshiftModel.IsTimeshiftEnabled
                    ? timeshiftManager.GetTimeshiftedProgress(Model.TimeModel.StartTimeValue)
                    : (serverTime.Now - Model.TimeModel.StartTimeValue)?.TotalSeconds ?? 0;

                TrySendVideoProgress();

                return;
            }

            var progress = playerLogic.GetProgress();

            // Progress is stored as 0 while the duration is zero, though the raw value still
            // drives the texts below.
            Model.TimeModel.Progress = Model.TimeModel.Duration == TimeSpan.Zero ? 0 : progress;

            var progressInt = 0;
            try
            {
                // Convert.ToInt32 rounds to the nearest whole second, so 125.6 becomes 126 and
                // shows as 02:06; on overflow progressInt stays 0.
                progressInt = Convert.ToInt32(progress);
            }
            catch (OverflowException)
            {
                Logger.WriteLine("Progress was to large or too small for an Int32");
            }

            var timeSpan = new TimeSpan(0, 0, progressInt);

            UpdateVisibleProgress(timeSpan);
            TrySendVideoProgress();

            bingeWatchingManager.CheckBingeWatchingCountdownStarted();
            skipIntroManager.UpdateSkipIntroSettings();

            // The ad marker lookup is given the timeshift start margin in seconds to place the
            // current time.
            var adInformation = adProtectionMarkerService.GetInformationAboutAdForCurrentTime(Model, timeshiftManager.StartTimeTimeshiftSecondsMargin);
            // Without marker information the ad popup keeps its current state.
            if(adInformation == null)
            {
                return;
            }

            if(adInformation.IsAdStartingTypeMarker)
            {
                ShowAdStartingInformation();
            }
            else if(adInformation.IsAdEndingTypeMarker)
            {
                ShowAdEndingInformation();
            }
            else
            {
                HideAdInformation();
            }
        }

        /// <summary>
        /// Reports progress as a percentage, so 30 of 120 seconds sends 25; the duration check
        /// avoids dividing by zero.
        /// </summary>
        private void TrySendVideoProgress()
        {
            if (Model.TimeModel.Duration.TotalSeconds > 0)
            {
                videoProgressAnalitics.TrySendVideoProgress(
                    Model.TimeModel.Progress * 100 / Model.TimeModel.Duration.TotalSeconds);
            }
        }
        
        /// <summary>
        /// Only the media file with role codename "main" is checked; without it there are no
        /// chapters.
        /// </summary>
        private bool CheckIfChapterExistsInMainTimeMarkers(IMediaFileTimeMarkerTile tileMediaFileTimeMarker)
        {
            var mainMediaFileTimeMarker = tileMediaFileTimeMarker.MediaFileTimeMarkers.FirstOrDefault(m =>
                m.MediaFileRoleCodename == "main");

            if (mainMediaFileTimeMarker == null)
            {
                return false;
            }

            return mainMediaFileTimeMarker.TimeMarkers.Any(t =>
                t.Type == Abstractions.Contracts.Messages.MarkerType.Chapter);
        }
        /// <summary>
        /// Shows the ad popup with the localized "ad starting soon" text.
        /// </summary>
        private void ShowAdStartingInformation()
        {
            if(Model == null)
            {
                return;
            }

            Model.AdInformationModel.IsAdPopupVisible = true;
            Model.AdInformationModel.MessageText = stringsService.Format("sdk.adSoonStart");
        }
        /// <summary>
        /// Shows the ad popup with the localized "ad ending soon" text.
        /// </summary>
        private void ShowAdEndingInformation()
        {
            if(Model == null)
            {
                return;
            }

            Model.AdInformationModel.IsAdPopupVisible = true;
            Model.AdInformationModel.MessageText = stringsService.Format("sdk.adSoonEnd");
        }

        /// <summary>
        /// Only hides the popup; the last message text stays in the model.
        /// </summary>
        private void HideAdInformation()
        {
            if(Model == null)
            {
                return;
            }

            Model.AdInformationModel.IsAdPopupVisible = false;
        }

        /// <summary>
        /// Writes the elapsed and remaining position texts; skipped for live video and while an ad
        /// plays, so ad texts are not overwritten.
        /// </summary>
        public virtual void UpdateVisibleProgress(TimeSpan progress)
        {
            if (Model == null || Model.VideoType == VideoType.Live || Model.AdModel.IsPlayingAd)
            {
                return;
            }

            var startProgress = TimeSpan.FromSeconds(0);

            // Catch-up streams begin StartTimeMinutesMargin minutes before the programme, so
            // elapsed time is counted from that point.
            if (Model.VideoType == VideoType.CatchUp)
            {
                startProgress = new TimeSpan(0, timeshiftManager.StartTimeMinutesMargin, 0);
            }

            var progressTimeSpan = progress - startProgress;

            // Remaining time is counted from the unshifted position against the full duration.
            var leftTimeSpan = Model.TimeModel.Duration - progress;

            if (progressTimeSpan.TotalSeconds >= 0)
            {
                // The hour field appears only from one hour on; below it the text is minutes and
                // seconds, so 75 seconds reads 01:15.
                Model.TimeModel.StartTimeDescription = progressTimeSpan.TotalHours < 1
                        ? progressTimeSpan.ToString("mm\\:ss")
                        : progressTimeSpan.ToString("h\\:mm\\:ss");
            }
            else
            {
                // Custom TimeSpan formats drop the sign, so the minus is added by hand. With a
                // 5-minute margin and a position of 3 minutes, the text reads -02:00.
                Model.TimeModel.StartTimeDescription = "-" + progressTimeSpan.ToString("mm\\:ss");
            }

            Model.TimeModel.EndTimeDescription = leftTimeSpan.TotalHours < 1
                    ? leftTimeSpan.ToString("mm\\:ss")
                    : leftTimeSpan.ToString("h\\:mm\\:ss");
        }

        /// <summary>
        /// Marks the current asset, and its series when it has one, as watched or not in a single
        /// realm write, and resets the previous asset. It returns before opening the write when
        /// there is no current id or no record.
        /// </summary>
        private void UpdateAssetOnChangeDetails(bool isCurrentAssetBeingWatched)
        {
            if (string.IsNullOrWhiteSpace(currentTileId))
            {
                return;
            }

            using var transaction = liveDataDb.Find<AssetLiveData>(currentTileId);
            var (realm, asset) = transaction;
            if (asset == null)
            {
                return;
            }

            // All flag changes below land in one transaction, committed at the end; disposing it
            // without a commit rolls them back.
            using var writeTransaction = realm.BeginWrite();
            
            asset.IsPlayVisible = !isCurrentAssetBeingWatched;
            asset.IsBeingWatched = isCurrentAssetBeingWatched;
            asset.IsPlayClicked = false;

            if (!string.IsNullOrWhiteSpace(asset.SeriesId))
            {
                UpdateAssetSerialOnChangeDetails(realm, asset.SeriesId, !isCurrentAssetBeingWatched,
                    isCurrentAssetBeingWatched);
            }

            // The previous asset is reset only when it differs from the current one, so a repeated
            // switch to the same tile keeps its flags.
            if (!string.IsNullOrWhiteSpace(previousTileId) && previousTileId != currentTileId)
            {
                var previousAsset = realm.Find<AssetLiveData>(previousTileId);

                if (previousAsset != null)
                {
                    previousAsset.IsPlayVisible = true;
                    previousAsset.IsBeingWatched = false;
                    previousAsset.IsPlayClicked = false;

                    // The previous series is reset only when it differs from the current series,
                    // which keeps the flags just written for a shared series.
                    if (!string.IsNullOrWhiteSpace(previousAsset.SeriesId) && asset.SeriesId != previousAsset.SeriesId)
                    {
                        UpdateAssetSerialOnChangeDetails(realm, previousAsset.SeriesId, true,
                            false);
                    }
                }
            }
            
            writeTransaction.Commit();
        }

        /// <summary>
        /// Sets the two flags on the series record inside the caller's open write transaction; a
        /// missing record is ignored.
        /// </summary>
        private void UpdateAssetSerialOnChangeDetails(Realm realm, string serialId, bool isPlayVisible,
            bool isBeingWatched)
        {
            var serialAsset = realm.Find<AssetLiveData>(serialId);

            if (serialAsset != null)
            {
                serialAsset.IsPlayVisible = isPlayVisible;
                serialAsset.IsBeingWatched = isBeingWatched;
            }
        }

        /// <summary>
        /// Handles ad events on the shared model, then publishes the AdModel after every event,
        /// including types with no case.
        /// </summary>
        private void OnAdvertEvent(AdvertEventData advertEventData)
        {
            if (Model == null)
            {
                return;
            }
            switch (advertEventData.EventType)
            {
                case AdvertEventType.Progress:
                    UpdateAdProgress(advertEventData.AdPlaybackInfo);
                    break;
                case AdvertEventType.Start:
                    // The position texts start at 00:00 for the ad until progress events arrive.
                    Model.TimeModel.StartTimeDescription = new TimeSpan(0).ToString("mm\\:ss");
                    Model.TimeModel.EndTimeDescription = new TimeSpan(0).ToString("mm\\:ss");
                    Model.AdModel.IsPlayingAd = true;
                    // If the age rating hasn't run its full time yet, the ad hides it and stops
                    // the timer so it can be shown again after the ad.
                    if(!wasAgeRatingDescriptionShownForCurrentAsset)
                    {
                        Model.IsAgeRatingDescriptionVisible = false;
                        ageRatingTimer.Stop();
                    }

                    break;
                case AdvertEventType.AdData:
                    Model.AdModel.Title = advertEventData.Title;
                    Model.AdModel.Description = advertEventData.Description;
                    Model.AdModel.AdPosition = advertEventData.AdPosition;
                    Model.AdModel.TotalAds = advertEventData.TotalAds;

                    // The position text such as "· 2/3" is built only when both numbers are known.
                    if (Model.AdModel.AdPosition != null && Model.AdModel.TotalAds != null)
                        Model.AdModel.AdPositionDescription = $"{stringsService.Format("sdk.adsInfo")} · {Model.AdModel.AdPosition}/{Model.AdModel.TotalAds}";

                    break;
                case AdvertEventType.End:
                    Model.AdModel.IsPlayingAd = false;
                    Model.AdModel.Duration = new TimeSpan(0);
                    // A new AdModel replaces the old one, so later events and subscribers start
                    // from empty ad data.
                    Model.AdModel = new AdModel();
                    // When the ad had cut the age rating short, the description is shown again and
                    // the timer restarts for the full 10 seconds.
                    if (!wasAgeRatingDescriptionShownForCurrentAsset)
                    {
                        using var transaction = Model.GetCurrentAsset?.Invoke();
                        if (transaction?.Item is {} asset)
                        {
                            Model.IsAgeRatingDescriptionVisible = !string.IsNullOrWhiteSpace(asset.AgeRatingDescription);
                            ageRatingTimer.Start();
                        }
                    }

                    // For live video the programme's clock times are restored, because progress
                    // updates never rewrite them for live.
                    if (Model.VideoType == VideoType.Live)
                    {
                        Model.TimeModel.StartTimeDescription =
                            DateUtil.DateTimeOffsetFormat(Model.TimeModel.StartTimeValue, "HH:mm");
                        Model.TimeModel.EndTimeDescription =
                            DateUtil.DateTimeOffsetFormat(Model.TimeModel.EndTimeValue, "HH:mm");
                    }
                    break;
            }

            adModelUpdated.OnNext(Model.AdModel);
        }

        /// <summary>
        /// Converts the ad's duration and progress from seconds to milliseconds, so 12.5 becomes
        /// 12500 ms and reads 00:12. Any exception is logged and does not leave the handler.
        /// </summary>
        private void UpdateAdProgress(AdPlaybackInfo adPlaybackInfo)
        {
            try
            {
                // The model is read once into a local, so a concurrent change of Model cannot
                // switch instances between the check and the writes.
                var model = Model;
                if (model == null)
                {
                    return;
                }

                model.AdModel.Duration = new TimeSpan(0, 0, 0, 0, (int)(adPlaybackInfo.Duration * 1000));
                model.AdModel.Progress = new TimeSpan(0, 0, 0, 0, (int)(adPlaybackInfo.Progress * 1000));

                model.TimeModel.StartTimeDescription = model.AdModel.Progress.ToString("mm\\:ss");
                model.TimeModel.EndTimeDescription = model.AdModel.Duration.ToString("mm\\:ss");
            }
            catch (Exception exception)
            {
                Logger.WriteException(exception);
            }
        }

        /// <summary>
        /// Sets whether the next and previous episode buttons are enabled; both start disabled and
        /// stay so for Vod and Trailer.
        /// </summary>
        private void UpdateSeriesDetails(AssetLiveData asset)
        {
            if (Model == null)
            {
                return;
            }

            Model.IsNextEpisodeEnabled = Model.IsPreviousEpisodeEnabled = false;

            if (Model.VideoType is VideoType.Vod or VideoType.Trailer)
            {
                return;
            }

            using var realm = liveDataDb.GetRealm();

            var nextAsset = realm.Find<AssetLiveData>(asset.NextEpisodeId);

            var prevAsset = realm.Find<AssetLiveData>(asset.PreviousEpisodeId);

            var serverDateTime = serverTime.Now;

            // An episode is available when it exists, hasn't premiered in the future, was
            // published before now, hasn't stopped being published and can be played.
            Model.IsNextEpisodeEnabled = nextAsset != null &&
                                         !(nextAsset.PremiereDate > serverDateTime) && nextAsset.PublishDate < serverDateTime &&
                                         (nextAsset.EndPublishDate == null ||
                                          nextAsset.EndPublishDate > serverDateTime) &&
                                         nextAsset.CanPlay;

            Model.IsPreviousEpisodeEnabled = prevAsset != null &&
                                             !(prevAsset.PremiereDate > serverDateTime) && prevAsset.PublishDate < serverDateTime &&
                                             (prevAsset.EndPublishDate == null ||
                                              prevAsset.EndPublishDate > serverDateTime) &&
                                             prevAsset.CanPlay;
        }

        // Change player model content based on the asset data
        private void UpdateTimeModel(AssetLiveData tile)
        {
            var model = Model;
            if (model == null)
            {
                return;
            }

            string start;
            string end;

            // Live video shows the programme's clock times and has no resume position.
            if (model.VideoType == VideoType.Live)
            {
                model.TimeModel.StartPositionSpan = null;

                start = DateUtil.DateTimeOffsetFormat(tile.Start, "HH:mm");
                end = DateUtil.DateTimeOffsetFormat(tile.Stop, "HH:mm");
            }
            else
            {
                var streamStart = model.VideoType == VideoType.CatchUp
                    ? timeshiftManager.StartTimeMinutesMargin * 60
                    : 0;

                // A watched title, or one saved past 95 percent, starts again from the stream
                // start. For a 3600-second title, a saved position of 3500 is past 3420 and
                // restarts, while 1800 resumes.
                var watchedSeconds = tile.HasBeenWatched
                    ? streamStart
                    : tile.StartPosition > tile.DurationSeconds * TreatContentAsWatchedAfterPart
                        ? streamStart
                        : tile.StartPosition;

                // A saved position of zero also starts from the stream start, which is the margin
                // for catch-up.
                model.TimeModel.StartPositionSpan = new TimeSpan(0, 0,
                    tile.StartPosition != 0 ? watchedSeconds : streamStart);

                // The remaining time the position texts count down from is the title's length.
                model.TimeModel.Duration = TimeSpan.FromSeconds(tile.DurationSeconds);

                start = new TimeSpan().ToString("mm\\:ss");
                // The remaining-time text stays empty until the first progress update fills it.
                end = string.Empty;
            }

            model.TimeModel.StartTimeValue = tile.Start;
            model.TimeModel.EndTimeValue = tile.Stop;

            model.TimeModel.StartTimeDescription = start;
            model.TimeModel.EndTimeDescription = end;
        }

        /// <summary>
        /// Gives the tracker service metadata built from the asset, the video type and both
        /// timeshift margins.
        /// </summary>
        private void SetTrackersMetadata(AssetLiveData asset)
        {
            var trackingMetadata = trackerDataInterpreter.GetMetadata(asset, Model.VideoType, timeshiftManager.StartTimeMinutesMargin, timeshiftManager.StopTimeMinutesMargin);
            trackersManager.SetMetadata(trackingMetadata);
        }

        /// <summary>
        /// The enabled flag is set before setup so the notification honours the subclass setting.
        /// </summary>
        private void SetupPlaybackNotification(AssetLiveData tile, IPlaybackNotification playbackNotification)
        {
            playbackNotification.IsPlaybackNotificationEnabled =
                IsBackgroundPlaybackNotificationEnabled;
            playbackNotification.SetupPlaybackNotification(tile.Title);
        }

        /// <summary>
        /// Runs on a timer thread; it marks the full showing time as used up even when Model is
        /// null.
        /// </summary>
        private void ResetAgeRatingVisibility(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Model != null)
            {
                Model.IsAgeRatingDescriptionVisible = false;
            }

            wasAgeRatingDescriptionShownForCurrentAsset = true;
        }

        /// <summary>
        /// The logo shows only for serial or VOD assets, and only when the device config turns it
        /// on for the VOD player.
        /// </summary>
        private bool GetIsShowingLogo(AssetLiveData tile)
        {
            return tile.AssetType is AssetType.Serial or AssetType.Vod
                   && deviceConfig.IsShowingLogoOnVodPlayer;
        }
        #endregion
    }
}
