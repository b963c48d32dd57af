/*
 * Builds the app's shared resource dictionary in code when the style object is constructed. Merged
 * dictionaries are added first. A container scope then supplies screen, device and system
 * services, whose values feed colors, icon glyphs, tile sizes, image crop strings, paddings and
 * control templates, all stored under string keys for XAML to look up. Sizes are worked out in
 * device-independent units and multiplied by the device density only where a server crop or resize
 * request needs physical pixels. Platform and idiom checks choose between phone and tablet and
 * between Android and iOS values, and several virtual steps run from the constructor so a subclass
 * can change fonts, icons, tile heights and templates.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Templates;
using VellaTix.Sdk.XF.Views;
using Sharpnado.CollectionView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Autofac;
using static VellaTix.Sdk.Portable.Infrastructure.CalleLinConstants.Sizes;

namespace VellaTix.Sdk.XF.Resources
{
    public partial class VellaTixStyle : ResourceDictionary
    {
        /// <summary>
        /// Resolved once in the constructor from the container scope and kept in this field after
        /// that scope ends; protected so subclasses can reach it.
        /// </summary>
        protected ISystemService systemService;

        private const double TextSize = 0d;

        private string fontLight;
        private string fontRegular;
        private string fontMediumRegular;
        private string fontMedium;
        private string iconFont;

        /// <summary>
        /// mergedResources may be null or empty; each given dictionary is merged in the order
        /// passed. Setup then runs in a fixed sequence: service-driven values inside the scope,
        /// fixed flags, fonts, defaults, and finally the XAML part through InitializeComponent.
        /// </summary>
        public VellaTixStyle(params ResourceDictionary[] mergedResources)
        {
            // insert merged resource dictionaries BEFORE InitializeComponent() call 
            // in order to allow overriding resources with InitializeComponent();
            if (mergedResources != null)
            {
                foreach (var resourceDictionary in mergedResources)
                {
                    MergedDictionaries.Add(resourceDictionary);
                }
            }

            // The scope is disposed at the end of this block, so the screen, dimension and device
            // services are used only inside it, and every value they produce is stored in the
            // dictionary before it closes.
            using (var lifetimeScope = AppContainer.Container.BeginLifetimeScope())
            {
                var screenService = lifetimeScope.Resolve<IScreenService>();
                var screenDimensionsManager = lifetimeScope.Resolve<IScreenDimensionsManager>();
                systemService = lifetimeScope.Resolve<ISystemService>();
                var deviceConfig = lifetimeScope.Resolve<IDeviceConfig>();

                // These two flags come from the device configuration, while the next two are fixed
                // values that a derived style can overwrite after this constructor returns.
                this["IsGenreOnCellsVisible"] = deviceConfig.IsGenreOnCellsVisible;
                this["AreSubheaderBordersVisible"] = deviceConfig.AreSubheaderBordersVisible;
                this["IsSeeMoreOnSubheaderVisible"] = false;
                this["DateHeaderForEpgLiveAssetSeparator"] = ",";

                InitColors();
                // InitFontIcons, AddControlTemplates and GetHeightForAdditionalSpace (reached
                // through AddDimensions) are virtual and run here, before any subclass constructor
                // body, so an override must not depend on fields a subclass sets in its own
                // constructor.
                InitFontIcons(FontIcons.Icons);
                InitTileSizes(screenDimensionsManager);
                AddTileStyles(screenDimensionsManager);
                AddDimensions(screenService, screenDimensionsManager);
                AddControlTemplates();
            }

            // The title view is a single TitleContentView created once per style object; every
            // lookup of this key returns that same instance.
            this["IsTitleViewOnTabbedPageEnabled"] = true;
            this["TitleViewOnTabbedPage"] = new TitleContentView();
            this["IosTabBarItemsAreUppercase"] = false;
            this["IosNavigationTitlesAreUppercase"] = false;
            this["PlayerLogo"] = string.Empty;
            this["IosTabBarFontName"] = string.Empty;
            this["IosNavigationBarFontName"] = string.Empty;
            // InitFonts runs outside the scope because it reads only the runtime platform; it and
            // AddDefaultResources both finish before InitializeComponent loads the XAML part.
            InitFonts();
            AddDefaultResources();
            InitializeComponent();
        }

        /// <summary>
        /// Writes the six font family keys for the current platform. Medium-regular and regular
        /// share one family on both platforms. On any platform other than Android or iOS this
        /// method writes no font key. It is public and virtual but also runs from the base
        /// constructor.
        /// </summary>
        public virtual void InitFonts()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    this["IconFont"] = "AndroidIconFont";
                    this["FontBold"] = "AndroidBoldFont";
                    this["FontMedium"] = "AndroidMediumFont";
                    this["FontMediumRegular"] = "AndroidRegularFont";
                    this["FontRegular"] = "AndroidRegularFont";
                    this["FontLight"] = "AndroidLightFont";
                    break;
                case Device.iOS:
                    this["IconFont"] = "iOSIconFont";
                    this["FontBold"] = "iOSBoldFont";
                    this["FontMedium"] = "iOSMediumFont";
                    this["FontMediumRegular"] = "iOSRegularFont";
                    this["FontRegular"] = "iOSRegularFont";
                    this["FontLight"] = "iOSLightFont";
                    break;
            }
        }

        /// <summary>
        /// Each entry becomes a resource named "FontIcon" plus its key. Android takes the Android
        /// glyph, and every other platform, iOS included, takes the Ios glyph. The indexer
        /// overwrites any resource already under the same name instead of throwing.
        /// </summary>
        protected virtual void InitFontIcons(IDictionary<string, FontIcons.Icon> icons)
        {
            foreach (var (key, icon) in icons)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    this["FontIcon" + key] = icon.Android;
                }
                else
                {
                    this["FontIcon" + key] = icon.Ios;
                }
            }
        }

        /// <summary>
        /// Each color is opaque black with its alpha multiplied by a factor. A factor of 0 gives
        /// fully transparent black, and 0.6, 0.7 and 0.85 give progressively darker overlays.
        /// </summary>
        private void InitColors()
        {
            this[CalleLinConstants.Resources.ColorResourceKeys.Black00] = Color.FromHex("#000000").MultiplyAlpha(0);
            this[CalleLinConstants.Resources.ColorResourceKeys.Black60] = Color.FromHex("#000000").MultiplyAlpha(0.6);
            this[CalleLinConstants.Resources.ColorResourceKeys.Black70] = Color.FromHex("#000000").MultiplyAlpha(0.7);
            this[CalleLinConstants.Resources.ColorResourceKeys.Black85] = Color.FromHex("#000000").MultiplyAlpha(0.85);
        }

        /// <summary>
        /// Stores layout numbers and paddings derived from platform, idiom, screen size and
        /// density. Most paddings reuse contentMargins, so changing that one value moves every
        /// dependent margin and padding together.
        /// </summary>
        private void AddDimensions(IScreenService screenService, IScreenDimensionsManager screenDimensionsManager)
        {
            // Only iOS tablets turn on the master-detail settings page. The flag is stored so that
            // XAML and the settings list width below agree.
            var isSettingsFinalPassMasterDetailEnabled = Device.RuntimePlatform == Device.iOS
                && Device.Idiom == TargetIdiom.Tablet;

            this[CalleLinConstants.Resources.DynamicResourceKeys.IsMasterDetailSettingsPageEnabled]
                = isSettingsFinalPassMasterDetailEnabled;

            var screenWidth = screenDimensionsManager.ScreenWidthDIu;
            // On that layout the settings list sits in the master column, so its width is the
            // fixed master width instead of the full screen width.
            if (isSettingsFinalPassMasterDetailEnabled)
            {
                screenWidth = CalleLinConstants.Sizes.MasterPageWidth;
            }

            this[CalleLinConstants.Resources.DynamicResourceKeys.LoginPageAppLogoMargin] = new Thickness(0, 10, 0, 32);
            this[CalleLinConstants.Resources.DynamicResourceKeys.NowOnTvChannelLogoWidth] = NowOnTvChannelLogoWidth;
            this[CalleLinConstants.Resources.DynamicResourceKeys.NowOnTvChannelLogoHeight] = NowOnTvChannelLogoHeight;
            this[CalleLinConstants.Resources.DynamicResourceKeys.SettingsListWidth] = screenWidth;
            this[CalleLinConstants.Resources.DynamicResourceKeys.AssetChannelIconHeight] = CalleLinConstants.Sizes.AssetChannelIconHeight;
            this[CalleLinConstants.Resources.DynamicResourceKeys.AssetChannelIconWidth] = CalleLinConstants.Sizes.AssetChannelIconWidth;

            // When the navigation buttons overlay the content, their height is reserved at the
            // bottom; otherwise nothing is reserved. This value feeds three bottom paddings
            // further down.
            var spaceForVirtualNavigationBar = screenService.HasTranslucentNavigationButtons
                ? CalleLinConstants.Sizes.NavigationButtonsHeight
                : 0;
            this[CalleLinConstants.Resources.DynamicResourceKeys.SpaceForVirtualNavigationBar] = spaceForVirtualNavigationBar;

            // The screen height in physical pixels divided by its height in layout units is pixels
            // per unit. For example, 2400 px over 800 units gives 3, and the divider height is one
            // divided by that ratio.
            var singlePixelInDipsWithCurrentDensity =
                screenDimensionsManager.ScreenHeightPx / screenDimensionsManager.ScreenHeightDIu;
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleDividerHeight] =
                1 / singlePixelInDipsWithCurrentDensity;

            // Android tablets get 24 and every other device gets 16. The same number serves as
            // left, right, top and bottom padding in the keys below.
            var contentMargins = DeviceInfo.Idiom == DeviceIdiom.Tablet && Device.RuntimePlatform == Device.Android
                ? 24
                : 16;
            // A 375-unit phone gets 375 - 2 * 16 = 343. The search margin key reads this value
            // back from the dictionary, so this key must be written before it.
            this[CalleLinConstants.Resources.DynamicResourceKeys.ScreenWidthDIuWithDoubleContentMargin] =
                screenDimensionsManager.ScreenWidthDIu - contentMargins * 2;
            this[CalleLinConstants.Resources.DynamicResourceKeys.SearchMarginOnSingleCollectionView] =
                this[CalleLinConstants.Resources.DynamicResourceKeys.ScreenWidthDIuWithDoubleContentMargin];
            // Only one margin is subtracted, not two, before dividing by four; the same phone
            // gives (375 - 16) / 4.
            this[CalleLinConstants.Resources.DynamicResourceKeys.RestrictionIconsWidth] =
                (screenDimensionsManager.ScreenWidthDIu - contentMargins) / 4;
            // Runs with the device density so that every crop string for the list-of-lists tiles
            // asks for physical pixels.
            GenerateSizesForListOfLists(screenDimensionsManager.DeviceDensity);

            var endlessListsBottomPadding = Device.RuntimePlatform == Device.iOS ? 250 : 0;
            // Anything that is not a phone, including desktop or TV idioms, takes the tablet
            // poster width and height.
            this[CalleLinConstants.Resources.DynamicResourceKeys.AssetPosterWidth] =
                Device.Idiom == TargetIdiom.Phone
                    ? CalleLinConstants.Sizes.AssetPosterWidthOnPhone
                    : CalleLinConstants.Sizes.AssetPosterWidthOnTablet;
            this[CalleLinConstants.Resources.DynamicResourceKeys.AssetPosterHeight] =
                Device.Idiom == TargetIdiom.Phone
                    ? CalleLinConstants.Sizes.AssetPosterHeightOnPhone
                    : CalleLinConstants.Sizes.AssetPosterHeightOnTablet;
            this[CalleLinConstants.Resources.DynamicResourceKeys.SeriesEpisodesListHeight] =
                screenDimensionsManager.ScreenHeightDIu - endlessListsBottomPadding;

            this[CalleLinConstants.Resources.DynamicResourceKeys.SeriesEpisodesListHeight] =
                screenDimensionsManager.ScreenHeightDIu - 200;

            // The margin closes the bottom of every endless-scroll padding below. Tablets use
            // their own constant, and every other idiom uses the phone one.
            var endlessScrollBottomMargin = Device.Idiom == TargetIdiom.Tablet
                ? CalleLinConstants.Margins.EndlessScrollBottomMarginOnTablet
                : CalleLinConstants.Margins.EndlessScrollBottomMarginOnPhone;
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentMargin] = (double)contentMargins;
            this[CalleLinConstants.Resources.DynamicResourceKeys.EndlessScrollBottomPadding] = endlessScrollBottomMargin;
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingAll] =
                new Thickness(contentMargins);
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingBottom] =
                new Thickness(0, 0, 0, contentMargins);
            this[CalleLinConstants.Resources.DynamicResourceKeys.ContentPaddingBottomNavigationBar] =
                new Thickness(0, 0, 0, spaceForVirtualNavigationBar);
            // Left and right are one unit narrower than the margin, and the bottom adds 32 to the
            // reserved bar height. A phone with a margin of 16 and no overlaid buttons gets (15,
            // 16, 15, 32).
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingAndVirtualBar] =
                new Thickness(
                    contentMargins - 1,
                    contentMargins,
                    contentMargins - 1,
                    spaceForVirtualNavigationBar + 32);
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingHorizontal] =
                new Thickness(contentMargins, 0);
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingHorizontalBottom] =
                new Thickness(contentMargins, 0, contentMargins, endlessScrollBottomMargin);
            this[CalleLinConstants.Resources.DynamicResourceKeys
                    .DoubleContentPaddingWithoutHorizontalTopAndEndlessBottom] =
                new Thickness(contentMargins, 0, contentMargins, endlessScrollBottomMargin);
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingHorizontalTopAndEndlessBottom] =
                new Thickness(contentMargins, contentMargins, contentMargins, endlessScrollBottomMargin);
            this[CalleLinConstants.Resources.DynamicResourceKeys.DoubleContentPaddingHorizontalAndEndlessBottom] =
                new Thickness(contentMargins, contentMargins, contentMargins, endlessScrollBottomMargin);
            // Phones keep a single margin on the left of the banner container, while other idioms
            // double it to 32, or 48 on Android tablets.
            var bannerInnerContainerHorizontalMargin = Device.Idiom == TargetIdiom.Phone
                ? contentMargins
                : contentMargins * 2;
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannerInnerContainerMargin] =
                new Thickness(bannerInnerContainerHorizontalMargin, 0, endlessScrollBottomMargin, 0);
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannerButtonPadding] =
                new Thickness(contentMargins, 12, contentMargins, 0);
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannerStandardButtonPadding] =
                new Thickness(bannerInnerContainerHorizontalMargin, 12, contentMargins, 16);
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannerCategoriesButtonPadding] =
                new Thickness(16, 11);
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannerStandardCellPadding] =
                new Thickness(0);
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannersCarouselPadding] =
                Device.Idiom == TargetIdiom.Phone
                    ? new Thickness(16, 0)
                    : new Thickness(24, 0);
            this[CalleLinConstants.Resources.DynamicResourceKeys.BannersCarouselMargin] =
                new Thickness(0, 5, 0, 0);

            this[CalleLinConstants.Resources.DynamicResourceKeys.TileImageDensityFactor] = 1d;

            var appLogoHeightPixelPerfect = DevicesConfiguration.GetAppLogoHeightPixelPerfectDensityIndependent();
            this[CalleLinConstants.Resources.DynamicResourceKeys.AppLogoHeight] = appLogoHeightPixelPerfect;

            // Tablets split popups into star columns at a 2:1 ratio and narrow the TV guide list
            // by 240 units, which matches the 120-unit horizontal padding on each side. Phones
            // give the outer popup column zero star weight and let the list take the full width.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                this[CalleLinConstants.Resources.DynamicResourceKeys.PopupInnerColumn] = new GridLength(2, GridUnitType.Star);
                this[CalleLinConstants.Resources.DynamicResourceKeys.PopupOuterColumn] = new GridLength(1, GridUnitType.Star);
                this[CalleLinConstants.Resources.DynamicResourceKeys.TvGuideAssetsListWidth] =
                    screenDimensionsManager.ScreenWidthDIu - 240;
                this[CalleLinConstants.Resources.DynamicResourceKeys.TvGuideChannelAssetsPadding] =
                    new Thickness(120, 10);
                this[CalleLinConstants.Resources.DynamicResourceKeys.QuotaLabelHeight] = 76;
            }
            else
            {
                this[CalleLinConstants.Resources.DynamicResourceKeys.PopupInnerColumn] = new GridLength(1, GridUnitType.Star);
                this[CalleLinConstants.Resources.DynamicResourceKeys.PopupOuterColumn] = new GridLength(0, GridUnitType.Star);
                this[CalleLinConstants.Resources.DynamicResourceKeys.TvGuideChannelAssetsPadding] = new Thickness(0, 10);
                this[CalleLinConstants.Resources.DynamicResourceKeys.TvGuideAssetsListWidth] =
                    screenDimensionsManager.ScreenWidthDIu;
                this[CalleLinConstants.Resources.DynamicResourceKeys.QuotaLabelHeight] = 60;
            }

            // The top margin applies only on tablets, and the bottom always reserves the virtual
            // navigation bar space computed above.
            this[CalleLinConstants.Resources.DynamicResourceKeys.TvGuideAssetsListMarginAndVirtualBar] =
                new Thickness(
                    0,
                    DeviceInfo.Idiom == DeviceIdiom.Tablet
                        ? CalleLinConstants.Margins.TvGuideAssetsListMarginOnTablet
                        : 0,
                    0,
                    spaceForVirtualNavigationBar);
        }

        /// <summary>
        /// Builds the height, width and crop keys for each image role and tile size. The key names
        /// follow the pattern "ImageHeightAssetPhotoMedium", built from the role and the size enum
        /// names, so renaming an enum member renames the resource keys. Large and XLarge use the
        /// photo width for both roles.
        /// </summary>
        private void GenerateSizesForListOfLists(double density)
        {
            // In each pair, the first value is read only for the Poster role and the second only
            // for Mix and Photo.
            var sizesForVirtualizingLists = new Dictionary<TemplateSizeEnum, (double width, double spaceForPhoto)>
            {
                [TemplateSizeEnum.Small] = (SmallPosterTileWidth, SmallPhotoTileWidth),
                [TemplateSizeEnum.Medium] = (MediumPosterTileWidth, MediumPhotoTileWidth),
                [TemplateSizeEnum.Large] = (LargePhotoTileWidth, LargePhotoTileWidth),
                [TemplateSizeEnum.XLarge] = (XLargePhotoTileWidth, XLargePhotoTileWidth)
            };

            // The code generates only these three roles, and three roles across four sizes give
            // twelve key groups. Each group has image height, tile height, tile width and crop
            // keys, and Mix groups get three more.
            var imageRoleList = new[] { ImageRoleEnum.Mix, ImageRoleEnum.Photo, ImageRoleEnum.Poster };
            foreach (var imageRole in imageRoleList)
            {
                // Poster images are 2:3 (width over height) and every other role is 16:9. A Tall
                // tile 100 wide gets floor(100 / (2/3)) = 150 high, and a Photo tile 160 wide gets
                // floor(160 / (16/9)) = 90 high.
                var imageAspectRatio = imageRole == ImageRoleEnum.Poster
                    ? 2d / 3
                    : 16d / 9;
                // The role name and the size enum names both become part of the keys through
                // ToString, so the XAML key strings depend on these enum member names.
                var imageRoleString = imageRole.ToString();

                foreach (var (size, (posterSpace, photoSpace)) in sizesForVirtualizingLists)
                {
                    // Photo and Mix share the photo width, so their height, width and crop values
                    // match and only their key names differ.
                    var currentSpaceForImage = imageRole == ImageRoleEnum.Poster ? posterSpace : photoSpace;

                    // The key names look like "AssetPhotoMedium": the role name followed by the
                    // size name.
                    var assetTileKey = string.Format(
                        "Asset{0}{1}",
                        imageRoleString, size);
                    var imageHeight = Math.Floor(currentSpaceForImage / imageAspectRatio);
                    this["ImageHeight" + assetTileKey] = imageHeight;
                    // Take a Photo width of 160 at density 2 as an example. The image is 90 high,
                    // the tile is 90 + 64 = 154 high, the tile width is 160, and the crop asks for
                    // 320 by 180 pixels.
                    this["TileHeight" + assetTileKey] =
                        imageHeight + GetHeightForAdditionalSpace(assetTileKey);
                    this["TileWidth" + assetTileKey] =
                        currentSpaceForImage;
                    // Crop requests are in physical pixels, so both sides are multiplied by the
                    // density without rounding here.
                    this["ImageCrop" + assetTileKey] =
                        SizeUtil.GetParamsForServerCrop(
                            ServerCropMethodType.CropCenter,
                            currentSpaceForImage * density,
                            imageHeight * density);
                    // Mix tiles also get a smaller 2:3 inset image, 16 units shorter than the tile
                    // image. A 90-unit image gives an inset 74 high and floor(74 * 2/3) = 49 wide,
                    // and its crop is also scaled by the density.
                    if (imageRole == ImageRoleEnum.Mix)
                    {
                        var mixImageHeight = imageHeight - 16;
                        var mixPhotoWidth = Math.Floor(mixImageHeight * (2d / 3));
                        this["ImageMixHeight" + assetTileKey] = mixImageHeight;
                        this["ImageMixWidth" + assetTileKey] = mixPhotoWidth;
                        this["ImageMixCrop" + assetTileKey] =
                            SizeUtil.GetParamsForServerCrop(
                                ServerCropMethodType.CropCenter,
                                mixPhotoWidth * density,
                                mixImageHeight * density);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a fixed 64 units of space below each image, whatever the key. A subclass can
        /// vary it per key, such as "AssetPosterSmall". It is called from the base constructor,
        /// before a subclass constructor body runs.
        /// </summary>
        protected virtual double GetHeightForAdditionalSpace(string assetTileKey)
        {
            return 64d;
        }

        /// <summary>
        /// Logo and chapter sizes are given in layout units and become physical-pixel resize
        /// requests by multiplying by the density and truncating to int. At density 2.75, 62 by 31
        /// becomes 170 by 85.
        /// </summary>
        private void AddTileStyles(IScreenDimensionsManager screenDimensionsManager)
        {
            this["NowOnTvLogoResizeParams"] =
                SizeUtil.GetParamsForServerCrop(
                    ServerCropMethodType.ResizeInBox,
                    (int)(62d * screenDimensionsManager.DeviceDensity),
                    (int)(31d * screenDimensionsManager.DeviceDensity));
            this["TvGuideChannelLogoWidth"] = 56d;
            this["TvGuideChannelLogoHeight"] = 28d;
            // The 56 by 28 here repeats the two values just stored. Changing one pair without the
            // other makes the requested image size differ from the displayed size; the chapter
            // values below follow the same pattern.
            this["TvGuideLogoResizeParams"] =
                SizeUtil.GetParamsForServerCrop(
                    ServerCropMethodType.ResizeInBox,
                    (int)(56d * screenDimensionsManager.DeviceDensity),
                    (int)(28d * screenDimensionsManager.DeviceDensity));
            this["ChapterImageWidth"] = 86d;
            this["ChapterImageHeight"] = 48d;
            this["ChapterImageResizeParams"] =
                SizeUtil.GetParamsForServerCrop(
                    ServerCropMethodType.ResizeInBox,
                    (int)(86d * screenDimensionsManager.DeviceDensity),
                    (int)(48d * screenDimensionsManager.DeviceDensity));
        }

        /// <summary>
        /// Each helper writes only its own keys and none reads another's output from the
        /// dictionary, so their order does not change any value.
        /// </summary>
        private void InitTileSizes(IScreenDimensionsManager screenDimensionsManager)
        {
            SetAssetPageTileWidth(screenDimensionsManager);
            SetCollectionTileWidth(screenDimensionsManager);
            SetTalladexTileSizes();
            SetVodTileWidth(screenDimensionsManager);
            // The search grid row gets an absolute GridLength as tall as the whole screen.
            this["SearchAssetsGridHeight"] =
                new GridLength(screenDimensionsManager.ScreenHeightDIu);
        }

        /// <summary>
        /// Exposes five of the Sizes constants as resources under the same names so XAML can use
        /// them.
        /// </summary>
        private void SetTalladexTileSizes()
        {
            this["SmallPhotoTileWidth"] = CalleLinConstants.Sizes.SmallPhotoTileWidth;
            this["MediumPhotoTileWidth"] = CalleLinConstants.Sizes.MediumPhotoTileWidth;
            this["LargePhotoTileWidth"] = CalleLinConstants.Sizes.LargePhotoTileWidth;
            this["MediumPosterTileWidth"] = CalleLinConstants.Sizes.MediumPosterTileWidth;
            this["LargePosterTileWidth"] = CalleLinConstants.Sizes.LargePosterTileWidth;
        }

        /// <summary>
        /// Phones fit three tiles with 32 units on each side. Tablets fit five, with 64 on the
        /// right, and Android tablets also use 48 on the left. A 375-wide phone gets floor((375 -
        /// 32 - 32) / 3) = 103, and an 800-wide Android tablet gets floor((800 - 48 - 64) / 5) =
        /// 137.
        /// </summary>
        private void SetVodTileWidth(IScreenDimensionsManager screenDimensionsManager)
        {
            double listPaddingLeft = 32;
            double numberOfTiles = 3;
            double listPaddingRightForRecommendations = 32;
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                listPaddingRightForRecommendations = 64;
                numberOfTiles = 5;
                if (Device.RuntimePlatform == Device.Android)
                {
                    listPaddingLeft = 48;
                }
            }

            this["VodTileWidth"] =
                Math.Floor((screenDimensionsManager.ScreenWidthDIu - listPaddingLeft -
                            listPaddingRightForRecommendations) / numberOfTiles);
        }

        /// <summary>
        /// Phones and every idiom besides tablet use the full screen width. Tablets subtract room
        /// for three medium poster tiles plus 66 units of fixed gaps. Items per row is 3 on every
        /// idiom.
        /// </summary>
        private void SetAssetPageTileWidth(IScreenDimensionsManager screenDimensionsManager)
        {
            double assetPageTileWidth;
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    assetPageTileWidth = screenDimensionsManager.ScreenWidthDIu;
                    break;
                case TargetIdiom.Tablet:
                    assetPageTileWidth = screenDimensionsManager.ScreenWidthDIu
                        - 3 * MediumPosterTileWidth
                        - 32
                        - 32
                        - 2;
                    break;
                default:
                    assetPageTileWidth = screenDimensionsManager.ScreenWidthDIu;
                    break;
            }

            this["AssetPageTileWidth"] = assetPageTileWidth;
            this["NewAssetSimilarItemsPerRow"] = 3;
        }

        private void SetCollectionTileWidth(IScreenDimensionsManager screenDimensionsManager)
        {
            // iOS 13 and later use 14 units between tiles; earlier iOS versions and every other
            // platform use 16.
            var tileSpacing = DeviceInfo.Platform == DevicePlatform.iOS
                ? DeviceInfo.Version.Major >= 13
                    ? 14d
                    : 16d
                : 16d;

            // The Tall sizes feed the poster keys with 2:3 images, and the Wide sizes feed the
            // photo keys with 16:9 images.
            var sizesForPosterList =
                GetSizesForCollectionPage(ImageRoleEnum.Tall, tileSpacing, screenDimensionsManager);
            var sizesForPhotoList =
                GetSizesForCollectionPage(ImageRoleEnum.Wide, tileSpacing, screenDimensionsManager);

            // On a 375-wide phone with 16 spacing, the poster tile is (375 - 32 - 32) / 3 ≈ 103.67
            // wide and floor(103.67 * 1.5) = 155 high. The tile height equals the image height.
            var posterImageHeight = Math.Floor(sizesForPosterList.TileWidth / (2d / 3));
            this["CollectionPosterGridWidth"] = sizesForPosterList.CollectionGridWidth;
            this["CollectionPosterItemsPerRow"] = sizesForPosterList.TilesPerRow;
            this["CollectionPosterTileWidth"] = sizesForPosterList.TileWidth;
            this["CollectionPosterTileHeight"] = posterImageHeight + 0;
            this["CollectionPosterImageHeight"] = posterImageHeight;
            this["CollectionPosterImageCrop"] =
                SizeUtil.GetParamsForServerCrop(
                    ServerCropMethodType.CropCenter,
                    sizesForPosterList.TileWidth * screenDimensionsManager.DeviceDensity,
                    posterImageHeight * screenDimensionsManager.DeviceDensity);

            // On the same phone the photo tile is (375 - 32 - 16) / 2 = 163.5 wide, which gives
            // floor(163.5 * 9 / 16) = 91 high.
            var photoImageHeight = Math.Floor(sizesForPhotoList.TileWidth / (16d / 9));
            this["CollectionPhotoGridWidth"] = sizesForPhotoList.CollectionGridWidth;
            this["CollectionPhotoItemsPerRow"] = sizesForPhotoList.TilesPerRow;
            this["CollectionPhotoTileWidth"] = sizesForPhotoList.TileWidth;
            this["CollectionPhotoTileHeight"] = photoImageHeight + 0;
            this["CollectionPhotoImageHeight"] = photoImageHeight;
            this["CollectionPhotoImageCrop"] =
                SizeUtil.GetParamsForServerCrop(
                    ServerCropMethodType.CropCenter,
                    sizesForPhotoList.TileWidth * screenDimensionsManager.DeviceDensity,
                    photoImageHeight * screenDimensionsManager.DeviceDensity);

            // The mix inset is 30 percent of the photo image height wide, with a 2:3 height. A
            // height of 91 gives 27.3 wide and floor(40.95) = 40 high. The width is left
            // unfloored, unlike the heights.
            var mixPhotoWidth = photoImageHeight * 0.3;
            var mixPhotoHeight = Math.Floor(mixPhotoWidth / (2d / 3));
            this["CollectionMixImageHeight"] = mixPhotoHeight;
            this["CollectionMixImageWidth"] = mixPhotoWidth;
            this["CollectionMixImageCrop"] =
                SizeUtil.GetParamsForServerCrop(
                    ServerCropMethodType.CropCenter,
                    mixPhotoWidth * screenDimensionsManager.DeviceDensity,
                    mixPhotoHeight * screenDimensionsManager.DeviceDensity);

            // Follows the photo tile width, so 163.5 gives 130.8.
            this["QuotaCircularHeight"] = sizesForPhotoList.TileWidth * 0.8;

            this["CollectionTileSpacing"] = tileSpacing;
        }

        /// <summary>
        /// Phones use 16-unit side margins with 3 Tall or 2 Wide tiles per row, and tablets use 24
        /// with 6 or 4. For any other idiom no case sets the fields before the tile width is
        /// computed.
        /// </summary>
        private SizesForCollection GetSizesForCollectionPage(
            ImageRoleEnum imageRole,
            double tileSpacing,
            IScreenDimensionsManager screenDimensionsManager)
        {
            var sizes = new SizesForCollection();
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    sizes.TilesPerRow = imageRole == ImageRoleEnum.Tall
                        ? 3
                        : 2;
                    sizes.LeftRightMargin = 16;
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // On Android, phones subtract two tile spacings from the grid width while
                        // tablets subtract two side margins. On iOS the grid spans the full screen
                        // width in both cases.
                        sizes.CollectionGridWidth = screenDimensionsManager.ScreenWidthDIu - 2 * tileSpacing;
                    }
                    else
                    {
                        sizes.CollectionGridWidth = screenDimensionsManager.ScreenWidthDIu;
                    }

                    break;
                case TargetIdiom.Tablet:
                    sizes.TilesPerRow = imageRole == ImageRoleEnum.Tall
                        ? 6
                        : 4;
                    sizes.LeftRightMargin = 24;
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        sizes.CollectionGridWidth = screenDimensionsManager.ScreenWidthDIu - 2 * sizes.LeftRightMargin;
                    }
                    else
                    {
                        sizes.CollectionGridWidth = screenDimensionsManager.ScreenWidthDIu;
                    }

                    break;
            }

            // The tile width divides the screen minus both side margins and the gaps between
            // tiles. It does not read CollectionGridWidth, so the grid and its tiles are sized
            // independently.
            sizes.TileWidth = (screenDimensionsManager.ScreenWidthDIu - 2 * sizes.LeftRightMargin
                - (sizes.TilesPerRow - 1) * tileSpacing)
                / sizes.TilesPerRow;
            return sizes;
        }

        /// <summary>
        /// iOS gets the iOS popup and modal templates, and every other platform gets the Android
        /// ones. Each style object creates its own template instances, and every lookup of a key
        /// returns that same instance.
        /// </summary>
        protected virtual void AddControlTemplates()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                this["TalladexPopupTemplate"] = new TalladexPopupIosTemplate();
                this["TalladexModalTemplate"] = new TalladexModalIosTemplate();
            }
            else
            {
                this["TalladexPopupTemplate"] = new TalladexPopupAndroidTemplate();
                this["TalladexModalTemplate"] = new TalladexModalAndroidTemplate();
            }
        }
    }
}
