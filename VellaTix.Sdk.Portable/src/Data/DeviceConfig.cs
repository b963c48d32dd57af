/*
 * Holds the device-level display and feature switches as settable properties with the C# defaults:
 * every bool false, the one int zero, and the strings null. Every property is virtual, so a
 * derived config can replace single getters while the rest keep these defaults. Several names also
 * appear on TalladexSdkConfiguration, where some of them start true, so the same switch can read
 * differently on the two objects.
 */
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// The device-level UI switches (<see cref="IDeviceConfig"/>) with the SDK's defaults: every switch off.
    /// A customer part derives from it and overrides the switches it turns on (BeltetecDeviceConfig);
    /// CalleLinPortableModule registers this default unless a customer module registered its own.
    /// </summary>
    public class DeviceConfig : IDeviceConfig
    {
        public virtual bool IsGenreOnCellsVisible { get; set; }
        public virtual bool IncludeFutureTransactions { get; set; }
        public virtual bool AreSubheaderBordersVisible { get; set; }
        public virtual bool IsNoTimeShiftIconVisible { get; set; }
        public virtual bool IsAutomaticQualityDisabled { get; set; }
        /// <summary>
        /// Starts false here but true on TalladexSdkConfiguration, which has a property of the same
        /// name.
        /// </summary>
        public virtual bool IsBannersMarginEnabled { get; set; }
        public virtual bool IsBrandLogoOnPlayerVisible { get; set; }
        public virtual bool IsWCAGEnabled { get; set; }
        public virtual bool IsChromecastEnabledForUrlPlayer { get; set; }
        public virtual bool ShowNameAndTelephoneNumberInMyAccount { get; set; }
        public virtual bool IsUnlimitedCarouselLimitForNowOnTv { get; set; }
        public virtual bool IsHalfHourRangeOnTvGuideEnabled { get; set; }
        public virtual bool IsRestrictionIconVisible { get; set; }
        /// <summary>
        /// Starts false here, while the property of the same name on TalladexSdkConfiguration
        /// starts true.
        /// </summary>
        public virtual bool IsParentalControlEditEnabled { get; set; }
        public virtual bool AreLockedChannelsVisible { get; set; }
        public virtual bool IsPlayPauseButtonsVisible { get; set; }
        public virtual bool IsShowDetailsButtonVisible { get; set; }
        public virtual bool IsTelephoneNumberVisible { get; set; }
        public virtual bool IsBuyButtonVisibleForHowToWatchVodButton { get; set; }
        /// <summary>
        /// Also true by default on TalladexSdkConfiguration, unlike here.
        /// </summary>
        public virtual bool ShowPinForAgreements { get; set; }
        public virtual bool ShowCMSPagesHowToWatch { get; set; }
        /// <summary>
        /// Null by default, unlike the bools, so code reading it gets no text unless a derived
        /// config or a setter supplies one.
        /// </summary>
        public virtual string IosBackButtonText { get; set; }
        public virtual bool ShowChannelNameForLive { get; set; }
        public virtual bool ShowOptionsIconForAdditionalVideos { get; set; }
        public virtual bool ShowPlayPauseIconForLiveWithoutTimeshift { get; set; }
        public virtual bool ShowSearchTagsInWrapModel { get; set; }
        public virtual bool AddDotAfterMonth { get; set; }
        /// <summary>
        /// Starts false here but true on TalladexSdkConfiguration.
        /// </summary>
        public virtual bool IsPagingEnabled { get; set; }
        public virtual bool IsSubProductsVisible { get; set; }
        public virtual bool IsShowingPaymentInfoAllowed { get; set; }
        public virtual bool IsHowToWatchTextVisible { get; set; }
        public virtual bool ShowSettingsInLeftMenuItems { get; set; }
        public virtual bool OverpassAutoPlaySeriesFlag { get; set; }
        public virtual bool DontPlayNextAssetForLiveEvent { get; set; }
        /// <summary>
        /// Starts at 0, and it is the only number among these switches.
        /// </summary>
        public virtual int NumberOfBreadCrumbs { get; set; }
        public virtual bool IsShowingLogoOnVodPlayer { get; set; }
        public virtual bool ShowSkipAdOnAndroid { get; set; }
        public virtual bool IsShowMoreArrowAlwaysVisible { get; set; }
        public virtual bool AreSeekBarMarkersEnabled { get; set; }
        public virtual bool IsTitleLogoHidden { get; set; }
        public virtual bool HideBackButtonTitle { get; set; }
        public virtual bool IsLogoutAllDevicesEnabled { get; set; }
        public virtual bool IsAlwaysExternalResetPassword { get; set; }
        public virtual bool AreAdsForLiveEnabled { get; set; }
        public virtual bool IsPopupBingeWatchingForEpgVisible { get; set; }
        public virtual bool IsIosTitleViewLogoMarginEnable { get; set; }
        public virtual bool IsSpacesEnabled { get; set; }
        public virtual bool AreCookiesEnabled { get; set; }
        public virtual bool IsGoogleAnalyticsEnabled { get; set; }
        public virtual bool IsSentryEnabled { get; set; }
        public virtual bool IsOneSignalEnabled { get; set; }
        /// <summary>
        /// Both image type codenames start null, so no default codename is supplied here.
        /// </summary>
        public virtual string TileCategoryImageTypeCodename { get; set; }
        public virtual string AssetCategoryImageTypeCodename { get; set; }
        public virtual bool IsChangingSubscriptionEnabled { get; set; }
        public virtual bool IsPiPEnabled { get; set; }
    }
}
