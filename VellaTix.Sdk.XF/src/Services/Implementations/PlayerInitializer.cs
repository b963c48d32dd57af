/*
 * Starts, pauses, resumes and retries playback, sending each play request either to the local
 * player service or to a connected Chromecast session. The constructor subscribes to cast session
 * updates on the thread pool. When a cast session connects during playback, the current item is
 * played again on the cast device from the current position; when it disconnects, the player scope
 * is destroyed. currentMediaCodename and currentMediaUrl record what was last played, and each
 * play method clears the other field. Both the retry and the cast handover read these fields.
 * Dispose ends the cast subscription.
 */
namespace VellaTix.Sdk.XF.Services.Implementations
{
	using System;
	using System.Reactive.Concurrency;
	using System.Reactive.Linq;
	using System.Threading.Tasks;
	using VellaTix.Sdk.Abstractions.Contracts.Messages;
	using VellaTix.Sdk.Abstractions.Data;
	using VellaTix.Sdk.Abstractions.Infrastructure;
	using VellaTix.Sdk.Abstractions.Models;
	using VellaTix.Sdk.Abstractions.Services;
	using VellaTix.Sdk.Portable.Extensions;
	using VellaTix.Sdk.Portable.RealmDb;
	using VellaTix.Sdk.Portable.Sentry.Data;
	using Xamarin.Forms;

	public class PlayerInitializer : IPlayerInitializer, IDisposable
	{
		private readonly IDeviceConfig deviceConfig;
		private readonly IConnectionStateManager connectionStateManager;
		private readonly IPlayerLayerContainer playerLayerContainer;
		private readonly ILiveDataDb liveDataDb;
		private readonly IChromecastService chromecastService;
		private readonly IPlayerEventFactory playerEventFactory;
		private readonly ISentryClient sentryClient;
		private readonly IPlayerService playerService;
		private readonly IPlayerModelUpdater playerModelUpdater;
		private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
		private readonly IScreenService screenService;
		private readonly ITimeshiftManager timeshiftManager;
		private readonly IPlayerLogic playerLogic;
		private readonly IPlayerManagerServiceXf playerManagerService;
		/// <summary>
		/// CreatePlayerContainer checks this flag, also inside its queued main-thread callback, so
		/// no container is shown after disposal.
		/// </summary>
		private bool disposed;
		/// <summary>
		/// It is created in the constructor, and Dispose releases it and sets it to null.
		/// </summary>
		private IDisposable castSessionUpdatedSubscription = null;
		/// <summary>
		/// Set only after a codename play call returns. A non-empty value enables RetryPlayAsync
		/// and makes the cast handover play by codename.
		/// </summary>
		private string currentMediaCodename = string.Empty;
		/// <summary>
		/// Set after URL and DRM plays. The cast handover uses it only when no codename is
		/// recorded.
		/// </summary>
		private string currentMediaUrl = string.Empty;

		public PlayerInitializer(
			IDeviceConfig deviceConfig,
			IConnectionStateManager connectionStateManager,
			IPlayerLayerContainer playerLayerContainer,
			ILiveDataDb liveDataDb,
			IChromecastService chromecastService,
			IPlayerEventFactory playerEventFactory,
			ISentryClient sentryClient,
			IPlayerService playerService,
			IPlayerModelUpdater playerModelUpdater,
			IPlayerMeasurementsProvider playerMeasurementsProvider,
			IScreenService screenService,
			ITimeshiftManager timeshiftManager,
			IPlayerLogic playerLogic,
			IPlayerManagerServiceXf playerManagerService,
			ITrackersManager trackersManager)
		{
			this.deviceConfig = deviceConfig;
			this.connectionStateManager = connectionStateManager;
			this.playerLayerContainer = playerLayerContainer;
			this.liveDataDb = liveDataDb;
			this.chromecastService = chromecastService;
			this.playerEventFactory = playerEventFactory;
			this.sentryClient = sentryClient;
			this.playerService = playerService;
			this.playerModelUpdater = playerModelUpdater;
			this.playerMeasurementsProvider = playerMeasurementsProvider;
			this.screenService = screenService;
			this.timeshiftManager = timeshiftManager;
			this.playerLogic = playerLogic;
			this.playerManagerService = playerManagerService;
			// ObserveOn runs the handler on thread-pool threads rather than on the thread that
			// raised the event.
			this.castSessionUpdatedSubscription = this.chromecastService.OnCastSessionUpdated
				.ObserveOn(ThreadPoolScheduler.Instance)
				.Subscribe(this.CastSessionUpdatedAsync);
			// trackersManager is not stored; the trackers are initialized once, when this object
			// is built.
			trackersManager.InitializeTrackers();
		}

		public PlaybackInfo GetPlaybackInfo()
		{
			var playerModel = this.playerService.Model;
			// The using declaration disposes the asset wrapper when the method returns, after
			// every field below has been read. If GetCurrentAsset is null, all asset-derived
			// fields come out null.
			using var currentAssetRealm = playerModel.GetCurrentAsset?.Invoke();
			var playerAsset = currentAssetRealm?.Item;
			var seriesCodename = playerAsset?.SeriesCodename;
			return new PlaybackInfo
			{
				ChannelCodename = playerAsset?.ChannelLiveData?.Codename,
				Codename = playerAsset?.Codename,
				VideoType = playerModel.VideoType,
				IsInTimeShiftMode = playerModel.TimeshiftModel.IsInTimeShiftMode,
				Progress = playerModel.TimeModel.Progress,
				TimeShiftOffset = new TimeSpan(0, 0, this.timeshiftManager.GetTimeShiftOffsetSeconds()),
				Duration = playerModel.TimeModel.Duration,
				SeriesCodename = seriesCodename,
			};
		}

		public bool IsPlaying()
		{
			// Playback counts as active if either the local player is playing or a cast session is
			// casting media.
			return this.playerService.GetIsPlaying() || this.chromecastService.IsCastingMedia;
		}

		public void PausePlayer()
		{
			this.playerService.Pause();
			if (this.chromecastService.IsCastingMedia)
			{
				// The cast pause is handed to ExecuteTask rather than awaited, so PausePlayer
				// returns without waiting for it.
				this.chromecastService.PauseAsync().ExecuteTask();
			}

			this.sentryClient.AddTrail(new Breadcrumb("player.pause")
			{
				Level = BreadcrumbLevel.Debug,
			});
		}

		public async Task PlayDrmAsync(string url, DrmSystemType licenseType, string licenseUrl, string customData)
		{
			// When offline, the network alert check runs and the player scope is torn down. The
			// recorded media fields keep their previous values.
			if (!this.connectionStateManager.IsConnectedToInternet)
			{
				await this.connectionStateManager.CheckNetworkAlertVisibilityAsync();
				await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
				return;
			}

			// Unlike the other two play methods, this one does not call CreatePlayerContainer.
			this.currentMediaCodename = string.Empty;

			// Reset Cap
			await this.playerService.ResetCapAsync();

			// DRM streams go to the cast device whenever a session is connected, without checking
			// IsChromecastEnabledForUrlPlayer. licenseType is not passed to the cast call.
			if (this.chromecastService.IsConnected)
			{
				await this.chromecastService.PlayStreamAsync(url, licenseUrl, customData, this.playerService.Model);
			}
			else
			{
				await this.playerService.PlayDrmAsync(url, licenseType, licenseUrl, customData);
			}

			// The URL is recorded only after the play call returns. If that call throws, the
			// codename has already been cleared and nothing is recorded.
			this.currentMediaUrl = url;
			this.sentryClient.AddTrail(new Breadcrumb("player.play")
			{
				Level = BreadcrumbLevel.Debug,
				Data = new System.Collections.Generic.Dictionary<string, string>
				{
					{ "url", url },
					{ "license_type", licenseType.ToString() },
					{ "chromecast_on", this.chromecastService.IsConnected.ToString() },
				},
			});
		}

		public async Task PlayFromCodenameAsync(string codename)
		{
			if (string.IsNullOrWhiteSpace(codename))
			{
				// A blank codename only triggers Logger.Break, and the method carries on with it.
				Logger.Break();
			}

			if (!this.connectionStateManager.IsConnectedToInternet)
			{
				await this.connectionStateManager.CheckNetworkAlertVisibilityAsync();
				await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
				return;
			}

			this.currentMediaUrl = string.Empty;
			// Showing the container may be queued to the main thread, so it can finish after
			// playback has been requested.
			this.CreatePlayerContainer();

			// Reset Cap
			await this.playerService.ResetCapAsync();

			if (this.chromecastService.IsConnected)
			{
				await this.chromecastService.PlayStreamByCodenameAsync(codename, this.playerService.Model);
			}
			else
			{
				await this.playerService.CallAcquireContentAsync(codename);
			}

			this.currentMediaCodename = codename;
			this.sentryClient.AddTrail(new Breadcrumb("player.play")
			{
				Level = BreadcrumbLevel.Debug,
				Data = new System.Collections.Generic.Dictionary<string, string>
				{
					{ "codename", codename },
					{ "chromecast_on", this.chromecastService.IsConnected.ToString() },
				},
			});
		}

		public async Task PlayFromUrlAsync(string url, string codename = null)
		{
			if (!this.connectionStateManager.IsConnectedToInternet)
			{
				await this.connectionStateManager.CheckNetworkAlertVisibilityAsync();
				await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
				return;
			}

			this.currentMediaCodename = string.Empty;
			this.CreatePlayerContainer();

			// Reset Cap
			await this.playerService.ResetCapAsync();

			// URL playback goes to the cast device only when a session is connected and the device
			// config allows it. Otherwise it plays locally, even while a session is connected.
			if (this.chromecastService.IsConnected && this.deviceConfig.IsChromecastEnabledForUrlPlayer)
			{
				await this.chromecastService.PlayStreamAsync(url, this.playerService.Model);
			}
			else
			{
				await this.playerService.PlayAsync(url, null);
			}

			this.currentMediaUrl = url;
			this.sentryClient.AddTrail(new Breadcrumb("player.play")
			{
				Level = BreadcrumbLevel.Debug,
				Data = new System.Collections.Generic.Dictionary<string, string>
				{
					{ "url", url },
					{ "chromecast_on", this.chromecastService.IsConnected.ToString() },
				},
			});
		}

		public void ResumePlayer()
		{
			this.playerService.ResumeAsync();
			if (this.chromecastService.IsCastingMedia)
			{
				// The cast resume is started only while media is being cast, and it is handed to
				// ExecuteTask rather than awaited.
				this.chromecastService.ResumeAsync().ExecuteTask();
			}

			this.sentryClient.AddTrail(new Breadcrumb("player.play")
			{
				Level = BreadcrumbLevel.Debug,
			});
		}

		public async Task RetryPlayAsync()
		{
			// A retry re-acquires only codename media on the local player. URL and DRM media are
			// not retried, and nothing is retried while a cast session is connected.
			if (!string.IsNullOrWhiteSpace(this.currentMediaCodename) &&
				!this.chromecastService.IsConnected)
			{
				await this.playerService.CallAcquireContentAsync(this.currentMediaCodename);
			}
		}

		public void SetAssetDetails(string tileId, VideoType videoType)
		{
			this.playerModelUpdater.SetAssetDetails(tileId, videoType);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// A second call returns at once. The flag is set before the subscription is released.
			if (this.disposed)
			{
				return;
			}

			this.disposed = true;

			if (disposing)
			{
				this.castSessionUpdatedSubscription?.Dispose();
				this.castSessionUpdatedSubscription = null;
			}
		}

		private async void CastSessionUpdatedAsync(CastSessionEventData castSessionEventData)
		{
			// Only Connected and Disconnected events are acted on; any other event type is
			// ignored.
			switch (castSessionEventData.CastSessionEventType)
			{
				case CastSessionEventType.Connected:
					await this.CastConnectedAsync(castSessionEventData);
					break;

				case CastSessionEventType.Disconnected:
					await this.CastDisconnectedAsync(castSessionEventData);
					break;
			}
		}

		private void CreatePlayerContainer()
		{
			// While a cast session is connected, no local container is shown.
			if (this.disposed || this.chromecastService.IsConnected)
			{
				return;
			}

			if (!this.playerLayerContainer.IsActive)
			{
				// The disposed flag is checked again inside the callback because disposal can
				// happen between queuing and running.
				Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
				{
					if (this.disposed)
					{
						return;
					}

					this.playerLayerContainer.ShowPlayer();
					this.ScaleContainer();

					// sensor orientation is set only on phones
					if (Device.Idiom == TargetIdiom.Phone)
					{
						this.screenService.SetOrientationSensor();
					}
				});
			}
		}

		private void ScaleContainer()
		{
			// The scaled measurements for the "Container" key are written back under the same key.
			this.playerMeasurementsProvider.SetContainerMeasurements("Container", this.playerMeasurementsProvider.GetScaledContainerMeasurements("Container"));
		}

		private async Task CastConnectedAsync(CastSessionEventData castSessionEventData)
		{
			// The handover goes ahead only if something is playing and a codename or URL is
			// recorded. It is also skipped when a URL is recorded and URL casting is disabled. DRM
			// plays record a URL too, so their handover also depends on this config flag.
			if (!this.IsPlaying() ||
				(string.IsNullOrWhiteSpace(this.currentMediaCodename) &&
				string.IsNullOrWhiteSpace(this.currentMediaUrl)) ||
				(!this.deviceConfig.IsChromecastEnabledForUrlPlayer && !string.IsNullOrWhiteSpace(this.currentMediaUrl)))
			{
				return;
			}

			this.sentryClient.AddTrail(new Breadcrumb("player.cast.connected")
			{
				Level = BreadcrumbLevel.Debug,
				Data = new System.Collections.Generic.Dictionary<string, string>
				{
					{ "current_media_codename", this.currentMediaCodename },
					{ "current_media_url", this.currentMediaUrl },
				},
			});

			// The position is captured before the local player is closed. Progress is truncated to
			// an int; for example, 12.9 becomes 12.
			var castStartPositionData = new CastStartPositionData()
			{
				TimeshiftOffsetSeconds = this.timeshiftManager.GetTimeShiftOffsetSeconds(),
				Progress = (int)this.playerLogic.GetProgress(),
			};

			Logger.WriteLine($"{castStartPositionData.TimeshiftOffsetSeconds} | {castStartPositionData.Progress}");
			// The local player is closed and the manager is notified before the cast stream
			// starts.
			await this.playerEventFactory.ExecuteAsync("ClosePlayer");
			this.playerManagerService.OnCastConnected();

			var playerModel = this.playerService.Model;
			// A recorded codename takes priority over a recorded URL.
			if (!string.IsNullOrWhiteSpace(this.currentMediaCodename))
			{
				await this.chromecastService.PlayStreamByCodenameAsync(this.currentMediaCodename, playerModel, castStartPositionData);
			}
			else if (this.deviceConfig.IsChromecastEnabledForUrlPlayer)
			{
				await this.chromecastService.PlayStreamAsync(this.currentMediaUrl, playerModel, castStartPositionData);
			}
		}

		private async Task CastDisconnectedAsync(CastSessionEventData castSessionEventData)
		{
			this.sentryClient.AddTrail(new Breadcrumb("player.cast.disconnected")
			{
				Level = BreadcrumbLevel.Debug,
			});

			// On disconnect the player scope is destroyed; playback does not continue on the local
			// player.
			await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
		}
	}
}
