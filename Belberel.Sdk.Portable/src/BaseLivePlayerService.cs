/*
 * Drives live-channel playback. PlayAssetAsync stores the tile, creates the player container,
 * loads the channel's current and next programmes and then starts the stream. The periodic
 * UpdatePlayerDataAsync reads and rewrites the shared state: currentAssetTile,
 * currentAssetDataModel and the popup timing fields. It compares the playback position, shifted
 * back by any time-shift offset, with the tile's Stop. Once a programme has ended it fetches the
 * one now on air, checks its restriction, and either hands off to the subclass's PIN view or
 * rebuilds the tile with fresh recording status and pushes it to the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Video.Pvr.Messages;
using Belberel.Sdk.Abstractions.Controllers;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public abstract class BaseLivePlayerService : IAssetPlayerService
	{
		protected readonly IEpgTileApiConnector epgApiConnector;

		protected readonly IMapper mapper;

		protected readonly IPlayerService playerService;

		protected readonly ISettingsManager settingsManager;

		protected readonly ITileModelFactory tileModelFactory;

		protected readonly IRestrictedContentPermissionService restrictedContentPermissionService;

		protected readonly IStringsService stringService;

		protected readonly IPinDialogService pinDialogService;

		protected readonly IPlayerController playerController;

		protected readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;

		/// <summary>
		/// Released by Clean when the service is disposed.
		/// </summary>
		protected IDisposable timerSubscription;

		/// <summary>
		/// Programme currently on air on the channel, as returned first by the EPG query; kept from
		/// the last successful query when a later one returns nothing.
		/// </summary>
		protected ProgramDataModel currentAssetDataModel;

		/// <summary>
		/// Tile being played; replaced by a freshly built tile each time SetAssetDetailsAsync
		/// succeeds, and its Stop and ChannelCodename drive every update.
		/// </summary>
		protected IPlayAssetModel currentAssetTile;

		/// <summary>
		/// Popup timing, in seconds before the programme's Stop, read by GetSettingsForPopup; both
		/// stay 0 until settings supply them.
		/// </summary>
		protected int beforeEndSeconds;

		/// <summary>
		/// True while the player model has been told to show the popup, so the model is written
		/// only when visibility changes.
		/// </summary>
		protected bool recentlySentNextAssetPopupVisibility;

		protected int showLengthSeconds;

		/// <summary>
		/// Ticks every 10 seconds, matching UpdateTimerInterval, once something subscribes.
		/// </summary>
		protected IObservable<long> updateTimer = Observable.Interval(TimeSpan.FromSeconds(10.0));

		protected const double UpdateTimerInterval = 10.0;

		protected bool disposed;

		public BaseLivePlayerService(IEpgTileApiConnector epgApiConnector, IMapper mapper, IPlayerService playerService, ISettingsManager settingsManager, ITileModelFactory tileModelFactory, IRestrictedContentPermissionService restrictedContentPermissionService, IStringsService stringService, IPinDialogService pinDialogService, IPlayerController playerController, INetworkPvrRecordingsManager networkPvrRecordingsManager)
		{
			this.epgApiConnector = epgApiConnector;
			this.mapper = mapper;
			this.playerService = playerService;
			this.settingsManager = settingsManager;
			this.tileModelFactory = tileModelFactory;
			this.restrictedContentPermissionService = restrictedContentPermissionService;
			this.stringService = stringService;
			this.pinDialogService = pinDialogService;
			this.playerController = playerController;
			this.networkPvrRecordingsManager = networkPvrRecordingsManager;
		}

		/// <summary>
		/// SetNextAssetsAsync must run after currentAssetTile is set, because it queries that
		/// tile's channel.
		/// </summary>
		public virtual async Task PlayAssetAsync(IPlayAssetModel playAssetModel)
		{
			currentAssetTile = playAssetModel;
			playerService.CreatePlayerContainer();
			await SetNextAssetsAsync();
			await PlayAsync(playAssetModel.ChannelCodename);
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag makes repeated calls no-ops; Clean runs only on the explicit Dispose
		/// path.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					Clean();
				}
				disposed = true;
			}
		}

		protected virtual void Clean()
		{
			timerSubscription.Dispose();
		}

		protected virtual async void UpdatePlayerDataAsync()
		{
			PlaybackInfo playbackInfo = playerService.GetPlaybackInfo();
			CheckNextAssetPopupVisibility(playbackInfo.IsInTimeShiftMode);
			// Effective playback position is now minus the offset. Example: Stop 20:00, now 20:05,
			// 10-minute offset gives 19:55, so only the first branch runs; exactly at Stop neither
			// branch runs.
			TimeSpan timeshiftOffset = ((!playbackInfo.IsInTimeShiftMode) ? new TimeSpan(0, 0, 0) : playbackInfo.TimeShiftOffset);
			if (DateTimeOffset.Now - timeshiftOffset < currentAssetTile.Stop)
			{
				await SetNextAssetsAsync();
			}
			if (DateTimeOffset.Now - timeshiftOffset > currentAssetTile.Stop)
			{
				await SetNextAssetsAsync();
				// Mapped after SetNextAssetsAsync has put the programme now on air in
				// currentAssetDataModel, so the restriction checked is that programme's.
				AssetModel currentAssetModel = mapper.Map<AssetModel>(currentAssetDataModel);
				IRestrictedContent lockedContentResult = await restrictedContentPermissionService.GetLockedContentResultAsync(currentAssetModel);
				if (lockedContentResult.RestrictedContentResult == RestrictedContentResultEnum.ContentIsLocked)
				{
					await DisplayPinViewAsync(lockedContentResult);
				}
				else
				{
					await SetAssetDetailsAsync();
				}
			}
		}

		protected abstract Task DisplayPinViewAsync(IRestrictedContent lockedContentResult);

		protected virtual void CheckNextAssetPopupVisibility(bool isInTimeShiftMode)
		{
			if (IsNextAssetPopupVisible() && !isInTimeShiftMode)
			{
				if (!recentlySentNextAssetPopupVisibility)
				{
					playerController.Model.IsNextAssetPopupVisible = true;
					recentlySentNextAssetPopupVisibility = true;
				}
			}
			else if (recentlySentNextAssetPopupVisibility)
			{
				playerController.Model.IsNextAssetPopupVisible = false;
				recentlySentNextAssetPopupVisibility = false;
			}
		}

		protected virtual bool IsNextAssetPopupVisible()
		{
			// Visible only while the remaining time lies strictly between beforeEnd - showLength
			// and beforeEnd. Example: 60 and 20 give a window from 60 down to 40 seconds; 50
			// seconds left shows it, 30 does not.
			if ((currentAssetTile.Stop - DateTimeOffset.Now).TotalSeconds > (double)(beforeEndSeconds - showLengthSeconds))
			{
				return (currentAssetTile.Stop - DateTimeOffset.Now).TotalSeconds < (double)beforeEndSeconds;
			}
			return false;
		}

		protected virtual async Task SetNextAssetsAsync()
		{
			// Asks for the next programmes of this one channel only, so just the first group
			// matters; element 0 is taken as the programme on air and element 1 as the next one.
			IGrouping<string, ProgramDataModel> grouping = (await epgApiConnector.GetNextProgramsForChannelsAsync<ProgramDataModel>(new string[1] { currentAssetTile.ChannelCodename })).FirstOrDefault();
			if (grouping != null)
			{
				ProgramDataModel programDataModel = grouping.ElementAtOrDefault(0);
				if (programDataModel != null)
				{
					currentAssetDataModel = programDataModel;
				}
				ProgramDataModel programDataModel2 = grouping.ElementAtOrDefault(1);
				// A fresh model is assigned even when there is no next programme, so stale popup
				// data is replaced by an empty model.
				NextAssetModel nextAssetModel = new NextAssetModel();
				if (programDataModel2 != null)
				{
					nextAssetModel.Title = programDataModel2.Title;
					// Start and stop in local time, for example "20:00 - 21:30".
					nextAssetModel.Duration = $"{programDataModel2.Start.LocalDateTime.ToString("HH:mm")} - {programDataModel2.Stop.LocalDateTime.ToString("HH:mm")}";
					nextAssetModel.Categories = string.Join(", ", programDataModel2.Categories.Select((CategoryDataModel c) => c.Name));
					if (!string.IsNullOrEmpty(programDataModel2.SeasonNum) && !string.IsNullOrEmpty(programDataModel2.EpisodeNum))
					{
						// Built only when both numbers are present: the localised season prefix,
						// the season number, a comma, then the localised episode prefix and
						// number.
						nextAssetModel.SeasonEpisodeShortForm = stringService.Format("sdk.seasonShort") + programDataModel2.SeasonNum + ", " + stringService.Format("sdk.episodeShort") + programDataModel2.EpisodeNum;
					}
				}
				playerController.Model.NextAssetData = nextAssetModel;
			}
		}

		protected virtual async Task SetAssetDetailsAsync()
		{
			if (currentAssetDataModel == null)
			{
				return;
			}
			// Builds a single tile from the current programme using the current tile's layout
			// kind.
			IBaseTileModel source = (await tileModelFactory.CreateTileModelsAsync((from i in new ProgramDataModel[1] { currentAssetDataModel }
				select (BaseTileDataModel)i).ToList(), currentAssetTile.MobileLayoutKind)).FirstOrDefault();
			if (source != null)
			{
				currentAssetTile = source as IPlayAssetModel;
				if (currentAssetTile != null)
				{
					// Recording status is filled in before the details go to the player, so the
					// player shows them.
					await UpdateRecordingStatusAsync(currentAssetTile as IEpgAssetRecordingStatusModel, currentAssetTile.OriginEntityId);
					playerService.SetAssetDetails(currentAssetTile);
				}
			}
		}

		protected virtual async Task UpdateRecordingStatusAsync(IEpgAssetRecordingStatusModel asset, int originEntityId)
		{
			if (asset != null)
			{
				GetRecordingsResponse.RecordingResult recordingResult = await networkPvrRecordingsManager.GetRecordingDataAsync(originEntityId);
				if (recordingResult != null)
				{
					// At most one of IsRecorded and IsScheduled is set. A missing order id becomes
					// 0, and only a non-zero id marks a series as scheduled.
					asset.IsRecorded = recordingResult.Status == RecordingStatus.Recorded;
					asset.IsScheduled = recordingResult.Status == RecordingStatus.Scheduled;
					asset.RecordingId = recordingResult.RecordingId;
					asset.RecordingOrderId = recordingResult.RecordingOrderId ?? 0;
					asset.IsSeriesScheduled = asset.RecordingOrderId != 0;
				}
			}
		}

		protected virtual async Task PlayAsync(string channelCodename)
		{
			playerService.SetAssetDetails(currentAssetTile);
			// Checked before and after the await because the service can be disposed while
			// playback is starting.
			if (!disposed)
			{
				await playerService.PlayFromCodenameAsync(currentAssetTile.ChannelCodename);
				if (!disposed)
				{
					GetSettingsForPopup();
				}
			}
		}

		protected virtual void GetSettingsForPopup()
		{
			string key = "Belberel.Player.Common.Config.PopupShowConfiguration";
			Dictionary<string, int> setting = settingsManager.GetSetting<Dictionary<string, int>>(key);
			if (setting != null)
			{
				// A missing key sets the field to 0, the int default; a null setting leaves both
				// fields unchanged.
				setting.TryGetValue("BeforeEndSeconds", out beforeEndSeconds);
				setting.TryGetValue("ShowLengthSeconds", out showLengthSeconds);
			}
		}
	}
}
