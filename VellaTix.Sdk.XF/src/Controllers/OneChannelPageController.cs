/*
 * Drives a single-channel TV guide page. On appearing, it loads the channel list and points the
 * base ChannelController at the first channel's codename. It also subscribes to tab changes, so
 * that switching back to this page's tab resets the selected day to server time. After each status
 * refresh, it exposes today's live tile as CurrentAsset for binding. The tab subscription lives
 * until disposal releases it.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Services;
using System.Linq;
using System.Collections.Generic;
using System.Reactive.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.Portable.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
	public class OneChannelPageController : ChannelController
	{
		private readonly IEpgTileApiConnector epgTileApiConnector;
		private readonly ITabbedPageManager tabbedPageManager;

		/// <summary>
		/// Assigned only while IsLoaded is false and released in Dispose.
		/// </summary>
		private IDisposable tabbedPageCurrentPageChangedSubscription;
		private bool disposed;

		public OneChannelPageController(
			IAppDataContainer<CalleLinAppData> appDataContainer,
			IAnalyticsService analyticsService,
			IAssetNavigationService assetNavigationService,
			IChannelsListFilter channelsListFilter,
			IContextMenuService contextMenuService,
			IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
			IDayFormatService dayFormatService,
			IEpgTileApiConnector epgTileApiConnector,
			IFavoritesContentManager favoritesContentManager,
			ILocalizationService localizationService,
			INavigationService navigationService,
			IPlayerManagerServiceXf playerManagerService,
			IPrimeTimeService primeTimeService,
			IRestrictedContentPermissionService restrictedContentService,
			Belberel.Social.Abstractions.Services.IAccountViewsService accountViewsService,
			IStringsService stringsService,
			IRegionManager regionManager,
			ITabbedPageManager tabbedPageManager,
			IToastService toastService,
			ITvGuideService tvGuideService,
			IUserManager userManager,
			IPinDialogService pinDialogService,
			IUserStateManager userStateManager,
			IDeviceConfig deviceConfig
		) : base(
			appDataContainer,
			analyticsService,
			assetNavigationService,
			channelsListFilter,
			contextMenuService,
			configurationContainer,
			dayFormatService,
			favoritesContentManager,
			localizationService,
			navigationService,
			playerManagerService,
			primeTimeService,
			restrictedContentService,
			accountViewsService,
			stringsService,
			regionManager,
			toastService,
			tvGuideService,
			userManager,
			pinDialogService,
			userStateManager,
			deviceConfig
		)
		{
			this.epgTileApiConnector = epgTileApiConnector;
			this.tabbedPageManager = tabbedPageManager;
		}

		private ITvGuideTileModel currentAsset;

		public ITvGuideTileModel CurrentAsset
		{
			get => currentAsset;
			set
			{
				// Equal values return early, so bindings are not notified for a no-op assignment.
				// IsCurrentAssetLoaded derives from this field, so it is raised alongside
				// CurrentAsset.
				if (Equals(currentAsset, value))
				{
					return;
				}

				currentAsset = value;
				OnPropertyChanged(nameof(IsCurrentAssetLoaded));
				OnPropertyChanged(nameof(CurrentAsset));
			}
		}

		public bool IsCurrentAssetLoaded => CurrentAsset != null;

		public override async Task OnAppearingAsync()
		{
			var channelList = await epgTileApiConnector.GetChannelsAsync<ChannelDataModel>(true);
			var paramValue = channelList?.FirstOrDefault()?.Codename;
			// With no channels or a blank codename, the method returns without setting a
			// parameter, subscribing, or running the base appearance logic.
			if (string.IsNullOrWhiteSpace(paramValue))
			{
				return;
			}

			SetParameter(paramValue);

			// The IsLoaded check limits subscribing to appearances before the page counts as
			// loaded, so later appearances do not stack extra handlers.
			if (!IsLoaded)
			{
				tabbedPageCurrentPageChangedSubscription = tabbedPageManager.CurrentPageChanged
					.Where(p => p.BindingContext is OneChannelPageController)
					.Subscribe(TabbedPageCurrentPageChanged);
			}

			await base.OnAppearingAsync();
		}

		public override void UpdateAssetsStatusesAndPlayButton(IEnumerable<ITvGuideTileModel> assets,
			IDictionary<string, ITileWatchingStatus> statuses)
		{
			base.UpdateAssetsStatusesAndPlayButton(assets, statuses);

			// Only today's schedule is searched for a live tile. For any other selected date,
			// CurrentAsset keeps whatever value it had before.
			if (Model.SelectedDateTime != ServerTime.Now.Date)
			{
				return;
			}

			var codename = Model.SelectedChannel?.ChannelCodename ?? string.Empty;

			var tiles = Model.ChannelViewData[codename];
			
			// Picks the first tile whose Start and Stop EpgUtil classifies as Live. The result is
			// null when no tile is live or the channel has no tiles.
			CurrentAsset = tiles?.FirstOrDefault(a => EpgUtil.GetAssetType(((ITileTiming)a).Start, ((ITileTiming)a).Stop).Equals(AssetType.Live));
		}

		/// <summary>
		/// Sets selected day to displayed channels
		/// when this page opening
		/// </summary>
		private void TabbedPageCurrentPageChanged(Page page)
		{
			_ = ServerTime.Now;
			// The stream filter only checks the controller type, so this hash-code comparison
			// narrows it to pages bound to this instance. Null pages and pages without a binding
			// context are ignored.
			if (page is not { BindingContext: not null } || page.BindingContext.GetHashCode() != GetHashCode())
			{
				return;
			}

			SetSelectedDay(ServerTime.Now);
		}

		protected override void Dispose(bool disposing)
		{
			// The disposed flag turns repeat calls into no-ops. The subscription is released only
			// when disposing is true, while base disposal runs on the first call either way.
			if (disposed)
			{
				return;
			}

			disposed = true;

			if (disposing)
			{
				tabbedPageCurrentPageChangedSubscription?.Dispose();
				tabbedPageCurrentPageChangedSubscription = null;
			}

			base.Dispose(disposing);
		}
	}
}
