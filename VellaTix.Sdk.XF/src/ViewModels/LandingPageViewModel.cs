/*
 * Builds the guest landing page. It loads a banner, a row of hit posters, a grid of CMS tiles, a
 * join-us promotion and, when configuration enables it, a row of channel logos. The constructor
 * sets the channel logo size and starts the loading state. OnAppearingAsync runs the section
 * loaders concurrently, then finishes loading. Because of the IsLoaded check, this work happens
 * only on the first appearance after loading finishes. Each loader writes only its own Model
 * properties. The join-us command opens either the in-app registration page or a platform- and
 * language-specific external URL.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using IBannersService = VellaTix.Sdk.Portable.Repositories.IBannersService;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class LandingPageViewModel : BaseController<LandingPageModel>, IAppearingAsync
    {
        #region Members

        private readonly TalladexSdkConfiguration configuration;

        private readonly IBannersService bannersRepository;
        private readonly IScreenDimensionsManager screenDimensionsManager;
        private readonly ICmsApiService cmsApiService;
        private readonly IExternalLinksService externalLinksService;
        private readonly ILocalizationService localizationService;
        private readonly INavigationService navigationService;
        private readonly IResponseHandler responseHandler;
        private readonly ISettingsManager settingsManager;
        private readonly IAccountViewsService accountViewsService;
        private readonly ILiveDataDb liveDataDb;
        private readonly ILiveDataRepository liveDataRepository;

        /// <summary>
        /// A format template; the CMS loaders fill in 1 for the content grid and 2 for the join-us
        /// section.
        /// </summary>
        private readonly string cmsCategory = "landingpageguest-{0}";

        /// <summary>
        /// This field is set only when the settings yield an absolute URL for the current platform
        /// and language.
        /// </summary>
        private Uri joinUsUri;
        private string language;
        private ICommand goToJoinUsPageCommand;
        private ICommand goToLoginPageCommand;

        #endregion

        #region Constructor

        public LandingPageViewModel(
            IBannersService bannersRepository,
            ICmsApiService cmsApiService,
            IExternalLinksService externalLinksService,
            IConfigurationContainer<TalladexSdkConfiguration> talladexConfigurationContainer,
            ILocalizationService localizationService,
            INavigationService navigationService,
            IResponseHandler responseHandler,
            IScreenDimensionsManager screenDimensionsManager,
            ISettingsManager settingsManager,
            IAccountViewsService accountViewsService,
            ILiveDataDb liveDataDb,
            ILiveDataRepository liveDataRepository)
        {
            this.bannersRepository = bannersRepository;
            this.screenDimensionsManager = screenDimensionsManager;
            this.cmsApiService = cmsApiService;
            this.externalLinksService = externalLinksService;
            this.localizationService = localizationService;
            this.navigationService = navigationService;
            this.responseHandler = responseHandler;
            this.settingsManager = settingsManager;
            this.accountViewsService = accountViewsService;
            this.liveDataDb = liveDataDb;
            this.liveDataRepository = liveDataRepository;

            // The configuration is read once here. Later changes to the container are not seen by
            // this instance.
            this.configuration = talladexConfigurationContainer.Configuration;

            SetCommands();

            StartDataLoad();

            // Channel logo size in device-independent units. The Now on TV loader multiplies these
            // values by device density to request pixel-sized images.
            Model.ChannelWidth = 77;
            Model.ChannelHeight = 39;
        }

        #endregion


        #region Page Visibility override methods

        public async Task OnAppearingAsync()
        {
            // After FinishDataLoad the page is never reloaded on later appearances. Returning to
            // it shows the data from the first load.
            if (IsLoaded)
            {
                return;
            }

            // The language must be read before LoadJoinUsInfo, because that method uses it to
            // choose the URL.
            language = localizationService.GetApplicationLanguage();

            LoadJoinUsInfo();

            var tasks = new List<Task>
            {
                LoadBannersSectionAsync(),
                LoadHitsAsync(),
                LoadCmsContentsAsync(),
                LoadJoinUsSectionAsync()
            };

            if (configuration.IsLandingPageChannelsListEnabled)
            {
                tasks.Add(LoadNowOnTvSectionAsync());
            }

            // The loaders run concurrently, and each one awaits its own server call. If any of
            // them throws, this await rethrows and FinishDataLoad is not reached.
            await Task.WhenAll(tasks);

            FinishDataLoad();
        }

        #endregion

        #region Properties

        public ICommand GoToJoinUsPageCommand
        {
            get => goToJoinUsPageCommand;
            private set => SetProperty(ref goToJoinUsPageCommand, value);
        }

        public ICommand GoToLoginPageCommand
        {
            get => goToLoginPageCommand;
            private set => SetProperty(ref goToLoginPageCommand, value);
        }
        #endregion

        #region Public methods

        protected override void SetCommands()
        {
            GoToJoinUsPageCommand = new Command(async () =>
            {
                // When in-app registration is enabled, the external join-us URL is not used at
                // all.
                if (configuration.IsRegisterEnabled)
                {
                    await navigationService.NavigationPages.NavigateToAsync("Register");
                }
                else
                {
                    await externalLinksService.OpenDeviceBrowserScreenAsync(joinUsUri, "Join us");
                }
            });

            GoToLoginPageCommand = new Command(async () =>
            {
                await accountViewsService.OpenLoginViewAsync();
            });
        }

        #endregion

        #region Private Methods

        private async Task LoadBannersSectionAsync()
        {
            // Only the first banner of the "landingpageguest-mobile" placement is shown. With no
            // banners, the banner properties keep their current values.
            var response = await bannersRepository.GetBannersAsync("landingpageguest-mobile").ConfigureAwait(false);
            var banner = response.Banners.FirstOrDefault();
            if (banner == null)
                return;

            Model.BannerImageUrl = banner.ImageUrl;
            Model.BannerTitle = banner.Title;
            Model.BannerDescription = banner.Text;
        }

        private void LoadJoinUsInfo()
        {
            // The setting is expected to be a JSON object mapping platform names to per-language
            // URLs. Any other shape produces null, and the method returns early.
            var joinUsSettings = settingsManager.GetSetting("Dordenor.Belberel.User.Authentication.JoinUsPlatformUrl") as Newtonsoft.Json.Linq.JObject;
            var joinUsUrls = joinUsSettings?.ToObject<JoinUsPlatformUrls>();

            var joinUsPlatformUrl = joinUsUrls?.JoinUsPlatformUrl;
            if (joinUsPlatformUrl == null)
                return;

            var url = string.Empty;
            // The platform key is matched case-insensitively, so "ios" matches
            // Device.RuntimePlatform "iOS". With no match, FirstOrDefault returns a default pair
            // with a null Value, and the null-conditional chain below skips the lookup.
            var urlsByPlatform = joinUsPlatformUrl.FirstOrDefault(kvp =>
                kvp.Key.Equals(Device.RuntimePlatform, StringComparison.CurrentCultureIgnoreCase));

            urlsByPlatform.Value?.JoinUsLanguageUrl?.TryGetValue(language, out url);
            // Unless a parseable absolute URL is found, the join-us button stays hidden and
            // joinUsUri stays unset.
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                joinUsUri = uri;
                Model.IsButtonJoinUsVisible = true;
            }
        }

        private async Task LoadNowOnTvSectionAsync()
        {
            // The channel sync returns the ids whose live data is then read from the local realm.
            IList<string> channelIds = await liveDataRepository.SyncChannelsAsync(true).ConfigureAwait(false);
            using var realm = liveDataDb.GetRealm();

            // Duplicate logo URLs are collapsed, so channels sharing a logo appear once. Logos
            // requested at density 3 are 231 by 117 pixels. ToList runs the query before the realm
            // is disposed at the end of the method.
            var channels = realm.FindMany<AssetLiveData>(channelIds).Select(c => c.ChannelLiveData?.LogoUrl).Distinct()
                .Select(channelIcon => new StaggeredGridCellModel
                {
                    ImageUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Resize,
                        (int)(Model.ChannelWidth * screenDimensionsManager.DeviceDensity),
                        (int)(Model.ChannelHeight * screenDimensionsManager.DeviceDensity), url: channelIcon)
                })
                .ToList();

            Model.Channels = channels;
            Model.IsChannelsSectionVisible = channels.Any();
        }

        private async Task LoadHitsAsync()
        {
            IList<BaseTileArgs> hits = await liveDataRepository.SyncToplistTilesAsync("landingpageguest-hits").ConfigureAwait(false);

            using var realm = liveDataDb.GetRealm();
            var data = realm.FindMany<AssetLiveData>(hits.Select(a => a.Id).ToList());

            // Phones show two hit posters and other idioms show five.
            var numberOfHits = Device.Idiom == TargetIdiom.Phone ? 2 : 5;
            var aspectRatio = new Proportion { Numerator = 13, Denominator = 18 };
            // The screen width minus both margins and the gaps between posters is divided equally.
            // For example, on a 360-unit phone with 16-unit margins and 8-unit spacing: (360 - 32
            // - 8) / 2 = 160.
            Model.HitsWidth = (int)(screenDimensionsManager.ScreenWidthDIu - Model.HitsMargin.Left - Model.HitsMargin.Right - (numberOfHits - 1) * Model.HitsSpacing) / numberOfHits;
            // Height is width times 18/13, a portrait poster. A width of 160 gives about 221.
            Model.HitsHeight = Model.HitsWidth * aspectRatio.Denominator / aspectRatio.Numerator;

            // Only the first numberOfHits items are kept, and the server crop is requested at the
            // displayed size times device density.
            Model.Hits = data.Take(numberOfHits).Select(c => new StaggeredGridCellModel
            {
                ImageUrl =
                    SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Crop,
                        (int)(Model.HitsWidth * screenDimensionsManager.DeviceDensity),
                        (int)(Model.HitsHeight * screenDimensionsManager.DeviceDensity), url: c.NewImagePosterUrl),
                Title = c.Title,
                Genre = c.Genre,
                ItemHeight = Model.HitsHeight,
                ItemWidth = Model.HitsWidth
            }).ToList();

            Model.IsHitSectionVisible = Model.Hits?.Any() == true;
        }

        /// <summary>
        /// Up to six items are requested, and the count shown is rounded down to 0, 3 or 6 to keep
        /// the grid full. For example, 5 items show 3, and 2 items hide the section.
        /// </summary>
        private async Task LoadCmsContentsAsync()
        {
            var response = await cmsApiService.GetContentsAsync(new GetContentsArgs
            {
                CategoryCodenames = new[] { string.Format(cmsCategory, 1) },
                Limit = 6,
                ContentFlags = ContentFlags.HasImageUrlFilter
            });

            await responseHandler.HandleAsync(response, () =>
            {
                var contents = response.ApiResponse.Contents;
                var contentsCount = contents.Count();
                if (contentsCount < 3)
                {
                    contentsCount = 0;
                }
                else if (contentsCount < 6)
                {
                    contentsCount = 3;
                }
                else
                {
                    contentsCount = 6;
                }

                contents = contents.Take(contentsCount);

                // Each tile is square, with a side of half the screen width less one unit. For
                // example, a width of 361 gives sides of 180.
                var itemSideLength = (screenDimensionsManager.ScreenWidthDIu - 1) / 2;
                Model.CmsContentsHeight = Model.CmsContentsWidth = itemSideLength;

                Model.CmsContents = contents.Select(c => new StaggeredGridCellModel
                {
                    ImageUrl = c.ImageUrl,
                    Title = c.Title,
                    ItemHeight = Model.CmsContentsHeight,
                    ItemWidth = Model.CmsContentsWidth
                }).ToList();
                // With fewer than three items the list is empty, and this flag hides the section.
                Model.IsCmsContentsSectionVisible = contentsCount > 0;
            });
        }

        /// <summary>
        /// Only the first item of the second CMS category is used. With no item, the section stays
        /// hidden and its texts are not set.
        /// </summary>
        private async Task LoadJoinUsSectionAsync()
        {
            var response = await cmsApiService.GetContentsAsync(new GetContentsArgs
            {
                CategoryCodenames = new[] { string.Format(cmsCategory, 2) },
                Limit = 1,
                ContentFlags = ContentFlags.HasImageUrlFilter
            });

            await responseHandler.HandleAsync(response, () =>
            {
                var content = response.ApiResponse.Contents?.FirstOrDefault();
                if (content == null)
                {
                    return;
                }

                Model.IsJoinUsSectionVisible = true;
                Model.JoinUsTitle = content.Title;
                Model.JoinUsDescription = content.Text;

                // Phones use half the pixel width for the image and other idioms use a third. The
                // image is requested twice as tall as it is wide, so a 1080-pixel phone asks for
                // 540 by 1080.
                double proportion = Device.Idiom == TargetIdiom.Phone ? 0.5 : 0.333;
                var additionalImageWidth = (int)(screenDimensionsManager.ScreenWidthPx * proportion);
                Model.JoinUsImageUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Resize,
                    additionalImageWidth, additionalImageWidth * 2, url: content.ImageUrl);
            });
        }

        #endregion

    }
}
