/*
 * Gathers the fixed strings and numbers the SDK shares (backend codenames, resource keys, page
 * sizes and default dimensions), nested by topic in static classes. Nothing here holds state:
 * every value is a compile-time constant or a static readonly array, and one property builds a new
 * pagination model on each read. Keys made with nameof equal the member's own name. Renaming such
 * a constant therefore changes the key's text, and any XAML or resource dictionary that spells the
 * key must change with it.
 */
namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Constants of the SDK: resource keys, default sizes, codenames the backend uses.
    /// </summary>
    public static class CalleLinConstants
    {
        /// <summary>
        /// Media file role codenames played as extra videos (not the main content).
        /// </summary>
        public static readonly string[] AdditionalVideoTypes = { MediaFileTypes.Trailer, "teaser", "extra" };

        /// <summary>
        /// Trailer is also the first entry of AdditionalVideoTypes, so changing it changes both.
        /// </summary>
        public static class MediaFileTypes
        {
            public const string Trailer = "trailer";
        }

        public static class MobileKind
        {
            /// <summary>
            /// The kind codename of a VOD asset, written in lowercase with a hyphen.
            /// </summary>
            public const string VodAsset = "vod-asset";
        }

        public static class OriginType
        {
            /// <summary>
            /// The origin codename for VOD content.
            /// </summary>
            public const string Vod = "vod";
        }

        /// <summary>
        /// These are capitalized, unlike the lowercase codenames around them. A dictionary lookup
        /// using the default string comparer must match this case exactly.
        /// </summary>
        public static class GeolocalizationOperations
        {
            public const string Watch = "Watch";
            public const string Purchase = "Purchase";
        }

        public static class CategoriesCodenames
        {
            /// <summary>
            /// Genre and Subcategory are one-item arrays rather than consts, since a C# array
            /// cannot be const; AgeRatingDescription is a single string.
            /// </summary>
            public static readonly string[] Genre = { "genre" };
            public static readonly string[] Subcategory = { "subcategory" };
            public const string AgeRatingDescription = "age-rating-description";
        }

        /// <summary>
        /// Keys of configuration objects an app may put in its resources.
        /// </summary>
        public static class Configuration
        {
            /// <summary>
            /// nameof makes each key equal its member name, here the text
            /// AccessibilityIconsConfiguration.
            /// </summary>
            public const string AccessibilityIconsConfiguration = nameof(AccessibilityIconsConfiguration);
            public const string AgeRatingConfiguration = nameof(AgeRatingConfiguration);
        }

        /// <summary>
        /// Page sizes (item limits) of paged requests.
        /// </summary>
        public static class Pagination
        {
            /// <summary>
            /// Twenty items per page, the size DefaultModel passes to PaginationModel.
            /// </summary>
            public const int DefaultLimit = 20;

            /// <summary>
            /// A new first-page pagination of DefaultLimit items on each read (callers keep and advance it).
            /// </summary>
            public static VellaTix.Sdk.Abstractions.Models.PaginationModel DefaultModel => new VellaTix.Sdk.Abstractions.Models.PaginationModel(DefaultLimit);

            /// <summary>
            /// A page size of 1000 items, fifty times DefaultLimit.
            /// </summary>
            public const int DisablePagination = 1000;
        }

        public static class Banners
        {
            /// <summary>
            /// Banner slot template codenames; each has a layout size service keyed by it.
            /// </summary>
            public static class Layout
            {
                /// <summary>
                /// Lowercase codenames compared against a banner slot's template; with-children is
                /// the only one with a hyphen.
                /// </summary>
                public const string BannerExtravaganza = "extravaganza";
                public const string BannerPanorama = "panorama";
                public const string BannerList = "list";
                public const string BannerPhoto = "photo";
                public const string BannerCategories = "categories";
                public const string BannerWithChildren = "with-children";
            }
        }

        public static class Recommendations
        {
            /// <summary>
            /// The promo section tile is 260 units wide.
            /// </summary>
            public const double NowOnTvPromoSectionTileWidth = 260;
        }

        public static class Margins
        {
            /// <summary>
            /// Phone and tablet differ: 60 on a phone, 90 on a tablet.
            /// </summary>
            public const double EndlessScrollBottomMarginOnPhone = 60;
            public const double EndlessScrollBottomMarginOnTablet = 90;
            /// <summary>
            /// A margin of 24 for the TV guide assets list, defined for tablets only.
            /// </summary>
            public const double TvGuideAssetsListMarginOnTablet = 24;
        }

        /// <summary>
        /// Default sizes in device-independent units.
        /// </summary>
        public static class Sizes
        {
            /// <summary>
            /// Photo tile widths grow from Small to XLarge: 120, 160, 220, 300.
            /// </summary>
            public const double SmallPhotoTileWidth = 120;
            public const double MediumPhotoTileWidth = 160;
            public const double LargePhotoTileWidth = 220;
            public const double XLargePhotoTileWidth = 300;
            /// <summary>
            /// Poster tile widths grow 90, 110, 140, 180, so each is narrower than the photo tile
            /// of the same size.
            /// </summary>
            public const double SmallPosterTileWidth = 90;
            public const double MediumPosterTileWidth = 110;
            public const double LargePosterTileWidth = 140;
            public const double XLargePosterTileWidth = 180;
            /// <summary>
            /// A phone poster is 110 by 160, a height-to-width ratio near 1.45 (160 / 110 ≈ 1.45).
            /// The tablet poster keeps that ratio: 232 / 160 = 1.45.
            /// </summary>
            public const double AssetPosterWidthOnPhone = 110;
            public const double AssetPosterHeightOnPhone = 160;
            public const double AssetPosterWidthOnTablet = 160;
            public const double AssetPosterHeightOnTablet = 232;
            /// <summary>
            /// Channel icons are twice as wide as they are high: 60 by 30.
            /// </summary>
            public const double AssetChannelIconWidth = 60;
            public const double AssetChannelIconHeight = 30;
            // The channel logo of a now-on-TV cell has the size of an asset's channel icon.
            public const double NowOnTvChannelLogoWidth = AssetChannelIconWidth;
            public const double NowOnTvChannelLogoHeight = AssetChannelIconHeight;
            /// <summary>
            /// The master page has a fixed width of 320 units; nothing here varies it by device.
            /// </summary>
            public const double MasterPageWidth = 320;
            public const double NavigationButtonsHeight = 48;
        }

        public static class Resources
        {
            public static class ColorResourceKeys
            {
                /// <summary>
                /// Color keys made with nameof, so each key's text is its member name, such as
                /// Black60.
                /// </summary>
                public const string Black00 = nameof(Black00);
                public const string Black60 = nameof(Black60);
                public const string Black70 = nameof(Black70);
                public const string Black85 = nameof(Black85);
            }

            /// <summary>
            /// Keys of the resources set in code (DynamicResource in the XAML).
            /// </summary>
            public static class DynamicResourceKeys
            {
                /// <summary>
                /// Several keys share a name with a Sizes constant, such as AssetChannelIconWidth,
                /// yet they are separate. A key is only the string, and the value behind it is
                /// whatever code stores under it.
                /// </summary>
                public const string AppLogoHeight = nameof(AppLogoHeight);
                public const string AssetChannelIconHeight = nameof(AssetChannelIconHeight);
                public const string AssetChannelIconWidth = nameof(AssetChannelIconWidth);
                public const string AssetPosterHeight = nameof(AssetPosterHeight);
                public const string AssetPosterWidth = nameof(AssetPosterWidth);
                public const string BannerButtonPadding = nameof(BannerButtonPadding);
                public const string BannerCategoriesButtonPadding = nameof(BannerCategoriesButtonPadding);
                public const string BannerInnerContainerMargin = nameof(BannerInnerContainerMargin);
                public const string BannerStandardButtonPadding = nameof(BannerStandardButtonPadding);
                public const string BannerStandardCellPadding = nameof(BannerStandardCellPadding);
                public const string BannersCarouselMargin = nameof(BannersCarouselMargin);
                public const string BannersCarouselPadding = nameof(BannersCarouselPadding);
                public const string ContentPaddingBottomNavigationBar = nameof(ContentPaddingBottomNavigationBar);
                public const string DoubleContentMargin = nameof(DoubleContentMargin);
                public const string DoubleContentPaddingAll = nameof(DoubleContentPaddingAll);
                public const string DoubleContentPaddingAndVirtualBar = nameof(DoubleContentPaddingAndVirtualBar);
                public const string DoubleContentPaddingBottom = nameof(DoubleContentPaddingBottom);
                public const string DoubleContentPaddingHorizontal = nameof(DoubleContentPaddingHorizontal);
                public const string DoubleContentPaddingHorizontalAndEndlessBottom = nameof(DoubleContentPaddingHorizontalAndEndlessBottom);
                public const string DoubleContentPaddingHorizontalBottom = nameof(DoubleContentPaddingHorizontalBottom);
                public const string DoubleContentPaddingHorizontalTopAndEndlessBottom = nameof(DoubleContentPaddingHorizontalTopAndEndlessBottom);
                public const string DoubleContentPaddingWithoutHorizontalTopAndEndlessBottom = nameof(DoubleContentPaddingWithoutHorizontalTopAndEndlessBottom);
                public const string DoubleDividerHeight = nameof(DoubleDividerHeight);
                public const string EndlessScrollBottomPadding = nameof(EndlessScrollBottomPadding);
                /// <summary>
                /// The one key here whose name reads as a switch rather than a size or spacing.
                /// </summary>
                public const string IsMasterDetailSettingsPageEnabled = nameof(IsMasterDetailSettingsPageEnabled);
                public const string LoginPageAppLogoMargin = nameof(LoginPageAppLogoMargin);
                public const string NowOnTvChannelLogoHeight = nameof(NowOnTvChannelLogoHeight);
                public const string NowOnTvChannelLogoWidth = nameof(NowOnTvChannelLogoWidth);
                public const string PopupInnerColumn = nameof(PopupInnerColumn);
                public const string PopupOuterColumn = nameof(PopupOuterColumn);
                public const string QuotaLabelHeight = nameof(QuotaLabelHeight);
                public const string RestrictionIconsWidth = nameof(RestrictionIconsWidth);
                public const string ScreenWidthDIuWithDoubleContentMargin = nameof(ScreenWidthDIuWithDoubleContentMargin);
                public const string SearchMarginOnSingleCollectionView = nameof(SearchMarginOnSingleCollectionView);
                public const string SeriesEpisodesListHeight = nameof(SeriesEpisodesListHeight);
                public const string SettingsListWidth = nameof(SettingsListWidth);
                public const string SpaceForVirtualNavigationBar = nameof(SpaceForVirtualNavigationBar);
                public const string TileImageDensityFactor = nameof(TileImageDensityFactor);
                public const string TvGuideAssetsListMarginAndVirtualBar = nameof(TvGuideAssetsListMarginAndVirtualBar);
                public const string TvGuideAssetsListWidth = nameof(TvGuideAssetsListWidth);
                public const string TvGuideChannelAssetsPadding = nameof(TvGuideChannelAssetsPadding);
            }
        }
    }
}
