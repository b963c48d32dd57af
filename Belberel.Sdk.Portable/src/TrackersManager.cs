/*
 * Forwards player events and settings to every tracking service the container registers, keeping
 * them in one list built at construction. InitializeTrackers reads the analytics config and builds
 * tracker configurations for this device's platform. If no YouboraTrackerConfiguration was added
 * that way, it adds a fallback one built from an account-name setting. It then passes the same
 * configurations list to each tracker's Init. Every other member calls the matching method or
 * setter on each tracker, in list order.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Definitions;
using Dordenor.Video.Contracts;
using Dordenor.Player.Plugins.Abstractions.Services;
using Dordenor.Player.Plugins.Abstractions.Data;
using VellaTix.Sdk.Portable.Extensions;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public class TrackersManager : VellaTix.Sdk.Abstractions.Services.ITrackersManager
	{
		private readonly IDevicePlatform devicePlatform;
		private readonly IUserManager userManager;
		private readonly VellaTix.Sdk.Abstractions.Services.IDevicesService devicesService;
		private readonly AnalyticsClientConfig analyticsClientConfig;
		/// <summary>
		/// Used only by ConfigureYouboraOldStyle, when the platform config did not enable its own
		/// Youbora entry.
		/// </summary>
		private readonly string youboraAccountName;
		private readonly List<ITrackingService> trackersList;

		/// <summary>
		/// Filled by the Configure methods; each tracker's Init receives this same list instance,
		/// holding the configurations of all tracker types.
		/// </summary>
		private List<ITrackerConfiguration> trackersConfigurations = new List<ITrackerConfiguration>();
		/// <summary>
		/// Set whenever a YouboraTrackerConfiguration is added; InitializeTrackers checks it to
		/// skip the fallback.
		/// </summary>
		private bool isYouboraSet;
		/// <summary>
		/// Defaults to 5 through the defaultValue argument; it is copied into each
		/// NuragoTrackerConfiguration.
		/// </summary>
		private int startTimeMinutesMargin;

		public TrackersManager(
			ISettingsManager settingsManager,
			IUserManager userManager,
			IIndex<TrackerType, ITrackingService> trackingServices,
			IDevicePlatform devicePlatform,
			VellaTix.Sdk.Abstractions.Services.IDevicesService devicesService)
		{
			this.devicePlatform = devicePlatform;
			this.userManager = userManager;
			this.devicesService = devicesService;
			// May be null, in which case InitializeTrackers builds no platform configurations.
			this.analyticsClientConfig = settingsManager.GetSetting<AnalyticsClientConfig>("Video.Analytics.PlatformAnalyticsClientConfig");
			this.youboraAccountName = settingsManager.GetSetting<string>("Belberel.Player.Common.Config.YouboraAccountName");
			this.startTimeMinutesMargin = settingsManager.GetSetting<int>("Video.Pvr.General.StartTimeMinutesMargin", defaultValue: 5);

			// The keyed index becomes a flat list of its values; after this the TrackerType keys
			// play no part.
			this.trackersList = trackingServices.ToDictionary().Values.ToList();
		}

		public object Player
		{
			// Write-only: the player object is passed to each tracker, and there is no getter.
			set => this.trackersList.ForEach(x => x.Player = value);
		}

		public void HandlePlayerInitialized(object trackSelector = null)
		{
			this.trackersList.ForEach(x => x.HandlePlayerInitialized(trackSelector));
		}

		public void HandlePlayerReleased()
		{
			this.trackersList.ForEach(x => x.HandlePlayerReleased());
		}

		public void HandleRestartPressed()
		{
			this.trackersList.ForEach(x => x.HandleRestartPressed());
		}
		
		public void HandleSeekToLivePressed()
		{
			this.trackersList.ForEach(x => x.HandleSeekToLivePressed());
		}

		public void InitializeTrackers()
		{
			if (this.analyticsClientConfig != null)
			{
				this.CreateConfigurations(this.analyticsClientConfig);
			}

			// True here only if a Youboras configuration was already added, for example by
			// TryConfigureYoubora; otherwise the fallback uses the account name from settings.
			if (!this.isYouboraSet)
			{
				this.ConfigureYouboraOldStyle();
			}

			this.trackersList.ForEach(x => x.Init(this.trackersConfigurations));
		}

		/// <summary>
		/// Orientation drives the fullscreen flag only on phones, where landscape plays fullscreen;
		/// other idioms ignore this call.
		/// </summary>
		public void OnOrientationChange(PageOrientation orientation)
		{
			if (CrossDeviceInfo.Current.Idiom == Idiom.Phone)
			{
				this.SetIsFullscreen(orientation == PageOrientation.Landscape);
			}
		}

		public void SetIsFullscreen(bool isFullscreen)
		{
			this.trackersList.ForEach(x => x.SetIsFullscreen(isFullscreen));
		}

		public void SetMetadata(TrackingMetadata trackingMetadata)
		{
			this.trackersList.ForEach(x => x.SetMetadata(trackingMetadata));
		}

		public void SetSubtitles(bool isSubtitlesOn)
		{
			this.trackersList.ForEach(x => x.SetSubtitles(isSubtitlesOn));
		}

		public void SetRendition(string rendition)
		{
			this.trackersList.ForEach(x => x.SetRendition(rendition));
		}

		private void CreateConfigurations(AnalyticsClientConfig analyticsClientConfig)
		{
			var platform = this.devicePlatform.PlatformCodename;
			// Takes the first platform entry whose key equals this device's PlatformCodename. The
			// null-conditional chain and the projection to an anonymous object let a missing
			// Platforms collection or a missing entry both come out as null.
			var platformConfig = analyticsClientConfig?.Platforms?.Where(x => x.Key == platform).Select(x => new { x.Key, x.Value }).FirstOrDefault();
			if (platformConfig == null)
			{
				return;
			}

			var clientConfig = platformConfig.Value;

			// Nurago is tried before Youbora, so its configuration comes first in the list when
			// both are enabled.
			this.TryConfigureNurago(clientConfig.nuragoConfig);
			this.TryConfigureYoubora(clientConfig.youboraConfig);
		}

		private void TryConfigureNurago(NuragoConfig nuragoConfig)
		{
			if (!nuragoConfig.Enabled)
			{
				return;
			}

			// Epg, Catchup and DvrUnavailable share the same label, Restart gets its own label,
			// and any video type not listed here has no mapping entry.
			var clipTypesMappings = new Dictionary<TrackingVideoType, string>()
			{
				{ TrackingVideoType.Epg, "Live" },
				{ TrackingVideoType.Catchup, "Live" },
				{ TrackingVideoType.Restart, "Live_restart" },
				{ TrackingVideoType.DvrUnavailable, "Live" },
				{ TrackingVideoType.Vod, "Additional_content" }
			};

			// A null UserId becomes "unknown" here, while the Youbora configurations pass the user
			// id as it is.
			this.trackersConfigurations.Add(new NuragoTrackerConfiguration
			{
				PlayerId = nuragoConfig.PlayerId,
				IsLoggingEnabled = false,
				UserId = this.userManager.UserInfo.UserId ?? "unknown",
				ClipTypesMappings = clipTypesMappings,
				ConfigUrl = nuragoConfig.ConfigUrl,
				MediaId = nuragoConfig.MediaId,
				DeviceId = this.devicesService.DeviceId,
				StartTimeMinutesMargin = this.startTimeMinutesMargin
			});
		}

		private void TryConfigureYoubora(YouboraConfig youboraConfig)
		{
			if (!youboraConfig.Enabled)
			{
				return;
			}

			this.trackersConfigurations.Add(new YouboraTrackerConfiguration
			{
				AccountCode = youboraConfig.AccountName,
				IsLoggingEnabled = false,
				UserId = this.userManager.UserInfo.UserId
			});

			this.isYouboraSet = true;
		}

		/// <summary>
		/// Built from the account-name setting alone, without looking at the platform config.
		/// </summary>
		private void ConfigureYouboraOldStyle()
		{
			this.trackersConfigurations.Add(new YouboraTrackerConfiguration
			{
				AccountCode = this.youboraAccountName,
				IsLoggingEnabled = false,
				UserId = this.userManager.UserInfo.UserId
			});

			this.isYouboraSet = true;
		}
	}
}
