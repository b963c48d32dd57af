/*
 * Holds string constants that name application screens for analytics, grouped in the nested
 * Analitics class. They are const, so each value is inlined into every assembly that references it
 * at compile time. Changing a string therefore takes effect in a calling assembly only after that
 * assembly is rebuilt. The values are plain strings, which matches the string type of
 * IContentPage.AnalyticsPageName.
 */
namespace VellaTix.Sdk.XF.Infrastructure
{
    public static class CalleLinXFConstants
    {
        /// <summary>
        /// The nested static class only groups the constants. It holds no state and cannot be
        /// instantiated, so callers refer to members as CalleLinXFConstants.Analitics.AssetPage.
        /// </summary>
        public static class Analitics
        {
            /// <summary>
            /// Each constant name ends in Page, while most values end in "screen". Callers receive
            /// the value text, not the member name.
            /// </summary>
            public const string AssetPage = "Asset screen";
            public const string AssetPhotoGalleryPage = "Asset photo gallery screen";
            /// <summary>
            /// The compiler does not require the values to be unique. Keep each new value distinct,
            /// because two pages sharing one label cannot be told apart by that string.
            /// </summary>
            public const string AtvLoginCodePage = "AndroidTV login code screen";
            public const string AudioSelectPage = "Audio select screen";
            public const string BlockedChannelsListPage = "Blocked channels list screen";
            public const string BlockedDevicePage = "Blocked device screen";
            public const string BuyProductPage = "Buy product screen";
            public const string CatalogPage = "Catalog screen";
            public const string ChromecastAudioSelectPage = "Chromecast audio select screen";
            public const string CookiePolicyPage = "Cookie policy screen";
            public const string CookiePolicyDetailsPage = "Cookie policy details screen";
            public const string EpgOnPlayerPage = "Epg on player screen";
            public const string FavoritesPage = "Favorites screen";
            public const string SectionContentPage = "Section content screen";
            public const string ForgetPasswordPage = "Forget password screen";
            public const string JoinUsPage = "Join us";
            public const string LanguageChangePage = "Language change screen";
            public const string MorePage = "More screen";
            public const string MyZonePage = "My zone screen";
            public const string NowOnTvPage = "Now on tv screen";
            public const string OnboardingPage = "Onboarding screen";
            public const string OneChannelPage = "One channel screen";
            public const string ParentalControlPage = "Parental control screen";
            public const string PasswordChangePage = "Password change screen";
            public const string PasswordResetPage = "Password reset screen";
            public const string ChangeSubscriptionPlanPage = "Change subscription plan screen";
            public const string PlaybackLimitChangePage = "Playback limit change screen";
            public const string PlayerAssetDetailsPage = "Player asset details screen";
            public const string PriceListPage = "Price list screen";
            public const string ProductDetailsPage = "Product details screen";
            public const string ProvideEmailPage = "Provide email screen";
            public const string QualitySelectPage = "Quality select screen";
            public const string RegisterPage = "Register screen";
            public const string SubtitleSelectChromecastPage = "Subtitle select chromecast screen";
            public const string SubtitleSelectPage = "Subtitle select screen";
            public const string SystemPage = "System screen";
            public const string TvGuidePage = "TV Guide screen";
            public const string UserMessagePopupPage = "User message screen";
            /// <summary>
            /// New entries can be added anywhere in the class. Because these are const fields
            /// rather than enum members, order carries no meaning and no numeric value shifts.
            /// </summary>
            public const string ChaptersOnPlayerPage = "Chaters on player screen";

        }
    }
}
