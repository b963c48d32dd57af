/*
 * Per-device feature switches. Most members are booleans that show or hide controls or turn
 * features and integrations on, with a few strings and one int among them. The interface only
 * carries the values; which code reads each one, and when, is left to its users.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IDeviceConfig
    {
        bool IsGenreOnCellsVisible { get; set; }
        bool IncludeFutureTransactions { get; set; }
        bool AreSubheaderBordersVisible { get; set; }
        bool IsNoTimeShiftIconVisible { get; set; }
        bool IsAutomaticQualityDisabled { get; set; }
        bool IsBannersMarginEnabled { get; set; }
        bool IsBrandLogoOnPlayerVisible { get; set; }
        bool IsWCAGEnabled { get; set; }
        bool IsChromecastEnabledForUrlPlayer { get; set; }
        bool ShowNameAndTelephoneNumberInMyAccount { get; set; }
        /// <summary>
        /// Lifts the carousel limit for the Now on TV list.
        /// </summary>
        bool IsUnlimitedCarouselLimitForNowOnTv { get; set; }
        bool IsHalfHourRangeOnTvGuideEnabled { get; set; }
        bool IsRestrictionIconVisible { get; set; }
        bool IsParentalControlEditEnabled { get; set; }
        bool AreLockedChannelsVisible { get; set; }
        bool IsPlayPauseButtonsVisible { get; set; }
        bool IsShowDetailsButtonVisible { get; set; }
        bool IsTelephoneNumberVisible { get; set; }
        bool IsBuyButtonVisibleForHowToWatchVodButton { get; set; }
        bool ShowPinForAgreements { get; set; }
        bool ShowCMSPagesHowToWatch { get; set; }
        /// <summary>
        /// A string, unlike most members here: the text for the back button on iOS.
        /// </summary>
        string IosBackButtonText { get; set; }
        bool ShowChannelNameForLive { get; set; }
        bool ShowOptionsIconForAdditionalVideos { get; set; }
        bool ShowPlayPauseIconForLiveWithoutTimeshift { get; set; }
        bool ShowSearchTagsInWrapModel { get; set; }
        bool AddDotAfterMonth { get; set; }
        bool IsPagingEnabled { get; set; }
        bool IsSubProductsVisible { get; set; }
        bool IsShowingPaymentInfoAllowed { get; set; }
        bool IsHowToWatchTextVisible { get; set; }
        bool ShowSettingsInLeftMenuItems { get; set; }
        /// <summary>
        /// Two switches that change what plays next: one overrides series autoplay, the other stops
        /// the next asset after a live event.
        /// </summary>
        bool OverpassAutoPlaySeriesFlag { get; set; }
        bool DontPlayNextAssetForLiveEvent { get; set; }
        /// <summary>
        /// The only integer member, a breadcrumb count; nothing in this interface limits its range.
        /// </summary>
        int NumberOfBreadCrumbs { get; set; }
        bool IsShowingLogoOnVodPlayer { get; set; }
        bool ShowSkipAdOnAndroid { get; set; }
        bool IsShowMoreArrowAlwaysVisible { get; set; }
        bool AreSeekBarMarkersEnabled { get; set; }
        bool IsTitleLogoHidden { get; set; }
        bool HideBackButtonTitle { get; set; }
        bool IsLogoutAllDevicesEnabled { get; set; }
        bool IsAlwaysExternalResetPassword { get; set; }
        bool AreAdsForLiveEnabled { get; set; }
        bool IsPopupBingeWatchingForEpgVisible { get; set; }
        bool IsIosTitleViewLogoMarginEnable { get; set; }
        bool IsSpacesEnabled { get; set; }
        /// <summary>
        /// These four flags switch cookies and the analytics, error-reporting and push integrations
        /// on or off.
        /// </summary>
        bool AreCookiesEnabled { get; set; }
        bool IsGoogleAnalyticsEnabled { get; set; }
        bool IsSentryEnabled { get; set; }
        bool IsOneSignalEnabled { get; set; }
        /// <summary>
        /// Two codename strings that pick the image type for tile categories and for asset
        /// categories.
        /// </summary>
        string TileCategoryImageTypeCodename { get; set; }
        string AssetCategoryImageTypeCodename { get; set; }
        bool IsChangingSubscriptionEnabled { get; set; }
        bool IsPiPEnabled { get; set; }
    }
}
