/*
 * Drives the guest landing page by filling the shared Model once, on the first appearance of the
 * page. The constructor stores the injected services, builds the two navigation commands and calls
 * StartDataLoad. OnAppearingAsync reads the application language first, because the join-us URL
 * lookup and both CMS category codenames depend on it. It then resolves the join-us link
 * synchronously and runs the banner, hits, CMS grid and join-us section loaders concurrently,
 * adding the channels loader only when configuration enables it, and calls FinishDataLoad after
 * they all complete. Each loader writes its own Model properties and visibility flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using IBannersService = VellaTix.Sdk.Portable.Repositories.IBannersService;

namespace VellaTix.Sdk.XF.Controllers
{
    public class LandingPageController : BaseController<LandingPageModel>, IAppearingAsync
    {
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

        /// <summary>
        /// Set only by LoadJoinUsInfo when the configured URL parses as an absolute URI; the
        /// browser branch of the join-us command reads it.
        /// </summary>
        private Uri joinUsUri;
        private string language;
        private ICommand goToJoinUsPageCommand;
        private ICommand goToLoginPageCommand;
        /// <summary>
        /// Composite format where {0} is the section number (1 for the CMS grid, 2 for the join-us
        /// block) and {1} is the language, so section 1 with language "en" yields
        /// "landingpageguest-1-en".
        /// </summary>
        private readonly string cmsCategory = "landingpageguest-{0}-{1}";

        /// <summary>
        /// Initializes a new instance of the landing page controller.
        /// </summary>
        /// <param name="bannersRepository">A banners repository instance</param>
        /// <param name="cmsApiService">A cms api service instance</param>
        /// <param name="externalLinksService">An external links service instance</param>
        /// <param name="talladexConfigurationContainer">A talladex configuration container instance</param>
        /// <param name="localizationService">A localization service instance</param>
        /// <param name="navigationService">A navigation service instance</param>
        /// <param name="responseHandler">A response handler service instance</param>
        /// <param name="screenDimensionsManager">A screen dimension manager instance</param>
        /// <param name="settingsManager">A settings manager instance</param>
        /// <param name="accountViewsService">Platform access account view service</param>
        public LandingPageController(
           IBannersService bannersRepository,
           ICmsApiService cmsApiService,
           IExternalLinksService externalLinksService,
           IConfigurationContainer<TalladexSdkConfiguration> talladexConfigurationContainer,
           ILocalizationService localizationService,
           INavigationService navigationService,
           IResponseHandler responseHandler,
           IScreenDimensionsManager screenDimensionsManager,
           ISettingsManager settingsManager,
           IAccountViewsService accountViewsService)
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
            configuration = talladexConfigurationContainer.Configuration;

            SetCommands();
            StartDataLoad(true);

            Model.ChannelWidth = 77;
            Model.ChannelHeight = 39;
        }

        public async Task OnAppearingAsync()
        {
            // Once IsLoaded is true, later appearances return without fetching anything again.
            if (IsLoaded)
            {
                return;
            }

            // Must be read before LoadJoinUsInfo and the loaders, because they all use this field
            // to pick language-specific URLs and CMS categories.
            language = localizationService.GetApplicationLanguage();

            // Runs synchronously from settings, so the visibility of the join-us button is decided
            // before the network loaders start.
            LoadJoinUsInfo();

            List<Task> taskList = new List<Task>
                {
                    LoadBannersSectionAsync(),
                    LoadHitsAsync(),
                    LoadCmsContentsAsync(),
                    LoadJoinUsSectionAsync()
                };

            // The channels flag is set right after the loader is added, so the section becomes
            // visible before its loader has finished.
            if (configuration.IsLandingPageChannelsListEnabled)
            {
                taskList.Add(LoadNowOnTvSectionAsync());
                Model.IsChannelsSectionVisible = true;
            }

            // WhenAll waits for every loader; if any of them throws, the exception propagates from
            // this await and FinishDataLoad is not reached.
            await Task.WhenAll(taskList);

            FinishDataLoad();
        }

        /// <summary>
        /// Represents the go to join us page command. 
        /// </summary>
        public ICommand GoToJoinUsPageCommand
        {
            get => goToJoinUsPageCommand;
            private set
            {
                // Skips the assignment and the change notification when the same command instance
                // is set again.
                if (Equals(goToJoinUsPageCommand, value))
                {
                    return;
                }

                goToJoinUsPageCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Represents the go to login page command. 
        /// </summary>
        public ICommand GoToLoginPageCommand
        {
            get => goToLoginPageCommand;
            private set
            {
                if (Equals(goToLoginPageCommand, value))
                {
                    return;
                }

                goToLoginPageCommand = value;
                OnPropertyChanged();
            }
        }

        protected override void SetCommands()
        {
            GoToJoinUsPageCommand = new Command(async () =>
            {
                // Uses the in-app Register page when registration is enabled; otherwise it opens
                // the URL resolved by LoadJoinUsInfo in the device browser.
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

        private async Task LoadBannersSectionAsync()
        {
            // Only the first banner of the landingpageguest-mobile group is shown; with no
            // banners, the banner properties of the Model are left unchanged.
            var firstBanner =
                (await bannersRepository.GetBannersAsync("landingpageguest-mobile")).Banners.FirstOrDefault();

            if (firstBanner != null)
            {
                Model.BannerImageUrl = firstBanner.ImageUrl;
                Model.BannerTitle = firstBanner.Title;
                Model.BannerDescription = firstBanner.Text;
            }
        }

        private void LoadJoinUsInfo()
        {
            // The setting must be a JSON object; any other type makes the as-cast yield null, and
            // the method then returns without showing the join-us button.
            JObject genericSetting = settingsManager.GetSetting("Dordenor.Belberel.User.Authentication.JoinUsPlatformUrl") as JObject;

            Dictionary<string, MultilanguageJoinUsUrl> configurationContent =
                genericSetting?.ToObject<JoinUsPlatformUrls>()?.JoinUsPlatformUrl;

            if (configurationContent == null)
            {
                return;
            }

            string joinUsUrl = string.Empty;
            // Matches platform keys case-insensitively against Device.RuntimePlatform, so a key
            // "ios" matches "iOS". When nothing matches, FirstOrDefault returns a default pair
            // whose Value is null, and the null-conditional chain below tolerates that.
            KeyValuePair<string, MultilanguageJoinUsUrl> platform = configurationContent
                .FirstOrDefault(kvp =>
                    kvp.Key.Equals(Device.RuntimePlatform, StringComparison.CurrentCultureIgnoreCase));

            // When the language is missing, TryGetValue sets joinUsUrl to null; when the chain
            // short-circuits, joinUsUrl stays empty. In both cases Uri.TryCreate fails below and
            // the button stays hidden.
            platform.Value?.JoinUsLanguageUrl?.TryGetValue(language, out joinUsUrl);

            // Only an absolute URI is accepted, so a relative value such as "/join" is rejected.
            bool isValidJoinUsUrl = Uri.TryCreate(joinUsUrl, UriKind.Absolute, out Uri joinUsUri);

            if (isValidJoinUsUrl)
            {
                // The out variable shadows the field, which is why the assignment uses this
                // explicitly.
                this.joinUsUri = joinUsUri;
                Model.IsButtonJoinUsVisible = true;
            }
        }

        private async Task LoadNowOnTvSectionAsync()
        {
        }

        private async Task LoadHitsAsync()
        {
            Dictionary<string, string> tagOverrides = new Dictionary<string, string>
            {
                { "prg", "landingpageguest-hits" },
                { "vod", "landingpageguest-hits" }
            };

            List<AssetLiveData> liveAssetsDisplay = new List<AssetLiveData>();

            // Phones show two hits and every other idiom shows five.
            int hitCount = Xamarin.Forms.Device.Idiom == TargetIdiom.Phone ? 2 : 5;
            Proportion hitProportion = new Proportion
            {
                Numerator = 13,
                Denominator = 18
            };

            // Each hit's width is the screen width minus both horizontal margins and the gaps
            // between hits, divided by hitCount. For example, width 360, margins 10 and 10,
            // spacing 8 and 2 hits give (360 - 20 - 8) / 2 = 166. The int cast truncates before
            // the division.
            Model.HitsWidth =
                (int)(screenDimensionsManager.ScreenWidthDIu - Model.HitsMargin.Left - Model.HitsMargin.Right -
                ((hitCount - 1) * Model.HitsSpacing)) / hitCount;

            // Height keeps the 13:18 proportion as height = width * 18 / 13, so a width of 130
            // gives a height of 180.
            Model.HitsHeight = Model.HitsWidth * hitProportion.Denominator / hitProportion.Numerator;

            // Each image URL asks for a server crop at physical pixel size by scaling the DIU
            // dimensions by DeviceDensity; for example, a 130 x 180 cell at density 2 requests 260
            // x 360.
            Model.Hits =
                liveAssetsDisplay
                    .OfType<AssetLiveData>()
                    .Take(hitCount)
                    .Select(c =>
                        new StaggeredGridCellModel
                        {
                            ImageUrl = SizeUtil.GetUrlForServerCrop(
                                ServerCropMethodType.Horizontal,
                                (int)(Model.HitsWidth * screenDimensionsManager.DeviceDensity),
                                (int)(Model.HitsHeight * screenDimensionsManager.DeviceDensity),
                                c.OriginalPosterUrl),
                            Title = c.Title,
                            Genre = c.Genre,
                            ItemHeight = Model.HitsHeight,
                            ItemWidth = Model.HitsWidth
                        })
                    .ToList();

            // Comparing Any() with true also keeps the section hidden when Hits is null.
            Model.IsHitSectionVisible = Model.Hits?.Any() == true;
        }

        /// <summary>
        /// Loads the CMS contents. It takes 6 items from CMS and decorates them into a model. It makes them aesthetic size wise, based on the count. For example:
        /// 6 items -> shows all 6 items
        /// 5 items -> shows 3 items
        /// 4 items -> shows 3 items
        /// 3 items -> shows 3 items
        /// 2 items -> don't show any
        /// 1 item -> don't show any
        /// 0 items -> don't show any
        /// </summary>
        /// <returns>The cms contents.</returns>
        private async Task LoadCmsContentsAsync()
        {
            // Requests at most six items from section 1 of the landing category for the current
            // language, with banner data included.
            Task<ApiResponseWrapper<GetPageContentsResult>> cmsTask = cmsApiService.GetContentsAsync(new GetContentsArgs
            {
                CategoryCodenames = new[] { string.Format(cmsCategory, 1, language) },
                Limit = 6,
                ContentFlags = ContentFlags.IncludeBanner
            });

            ApiResponseWrapper<GetPageContentsResult> response = await cmsTask;

            // Model fields change only inside the callback given to HandleAsync, so the grid is
            // updated only when the handler invokes it for this response.
            await responseHandler.HandleAsync(response, () =>
            {
                IEnumerable<PageContentResult> contents = response.ApiResponse.Contents;
                int cmsContentsCount = contents.Count();

                //// 6 items -> show all 6 items
                //// 5 items -> all 3 items
                //// 4 items -> all 3 items
                //// 3 items -> all 3 items
                if (cmsContentsCount < 3)
                {
                    cmsContentsCount = 0;
                }
                else if (cmsContentsCount < 6)
                {
                    cmsContentsCount = 3;
                }
                else
                {
                    cmsContentsCount = 6;
                }

                contents = contents.Take(cmsContentsCount);

                double screenWidth = screenDimensionsManager.ScreenWidthDIu;

                // Each cell is a square of half the screen width after one unit is removed for the
                // gap; for example, a screen 361 units wide gives cells of 180 x 180.
                Model.CmsContentsHeight = Model.CmsContentsWidth = (screenWidth - 1) / 2;
                Model.CmsContents = contents
                                        .Select(c =>
                                            new StaggeredGridCellModel
                                            {
                                                ImageUrl = c.ImageUrl,
                                                Title = c.Title,
                                                ItemHeight = Model.CmsContentsHeight,
                                                ItemWidth = Model.CmsContentsWidth
                                            })
                                        .ToList();

                // Visibility follows the bucketed count rather than the raw count, so one or two
                // results keep the section hidden.
                Model.IsCmsContentsSectionVisible = cmsContentsCount > 0;
            });
        }

        private async Task LoadJoinUsSectionAsync()
        {
            // Same request shape as the CMS grid, but it uses section 2 and is limited to a single
            // item.
            Task<ApiResponseWrapper<GetPageContentsResult>> cmsTask = cmsApiService.GetContentsAsync(new GetContentsArgs
            {
                CategoryCodenames = new[] { string.Format(cmsCategory, 2, language) },
                Limit = 1,
                ContentFlags = ContentFlags.IncludeBanner
            });

            ApiResponseWrapper<GetPageContentsResult> response = await cmsTask;

            await responseHandler.HandleAsync(response, () =>
            {
                IEnumerable<PageContentResult> contents = response.ApiResponse.Contents;
                // The null-conditional tolerates a null list; with no item, the section stays
                // hidden and its fields stay unchanged.
                PageContentResult contentResult = contents?.FirstOrDefault();

                if (contentResult == null)
                {
                    return;
                }

                Model.IsJoinUsSectionVisible = true;
                Model.JoinUsTitle = contentResult.Title;
                Model.JoinUsDescription = contentResult.Text;

                // Image width is half the screen's pixel width on phones and a third of it
                // elsewhere, and the height is twice the width. A phone 1080 px wide gives a 540 x
                // 1080 vertical crop; this uses pixels directly, so no density scaling is applied.
                double percentage = Xamarin.Forms.Device.Idiom == TargetIdiom.Phone ? 0.5 : 0.333;
                int width = (int)(screenDimensionsManager.ScreenWidthPx * percentage);
                Model.JoinUsImageUrl =
                    SizeUtil.GetUrlForServerCrop(
                        ServerCropMethodType.Vertical,
                        width,
                        width * 2,
                        contentResult.ImageUrl);
            });
        }
    }
}
