/*
 * Collects the app-wide feature flags and limits as settable properties grouped by area. A few
 * initializers turn features on by default: login, registration, VODs, catch-up, timeshift,
 * paging, channel icons and banner margins. Any property without an initializer starts false, zero
 * or null. Names shared with DeviceConfig do not always share its defaults.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// The SDK configuration the pages and services read: set from the bootstrap answer
    /// (FunctionalityConfig, settings) and by the app's own bootstrap manager.
    /// </summary>
    public class TalladexSdkConfiguration : DordenorSdkConfiguration
    {
        // Start-up and account.
        public bool IsLoginEnabled { get; set; } = true;
        public bool IsRegisterEnabled { get; set; } = true;
        public bool IsLandingPageEnabled { get; set; }
        public bool LoginScreenOnStartEnabled { get; set; }
        public bool HasOAuthExternalLoginPage { get; set; }
        public bool IsParentalControlEditEnabled { get; set; } = true;
        public bool ShowPinForAgreements { get; set; } = true;
        /// <summary>
        /// Login codes default to a length of 6.
        /// </summary>
        public int LoginCodeLength { get; set; } = 6;
        /// <summary>
        /// The wait between token requests while a login code is pending: 5 seconds unless it is
        /// changed.
        /// </summary>
        public int IntervalInSecondsForSendRequestGetTokenForLoginCode { get; set; } = 5;

        // Playback and content.
        public bool CanGuestPlay { get; set; }
        public bool AreTrailersForGuestUsersEnabled { get; set; }
        public bool IsOneChannelModeEnabled { get; set; }
        public bool IsOneChannelPageEnabled { get; set; }
        public bool AreVodsEnabled { get; set; } = true;
        public bool AreVodsLocalEnabled { get; set; }
        public bool IsCatchupEnabled { get; set; } = true;
        public bool IsTimeshiftEnabled { get; set; } = true;
        public bool IsNetworkPvrEnabled { get; set; }
        public bool IsLocalPvrEnabled { get; set; }
        public bool AreSimilarVodAssetsEnabled { get; set; }
        public bool AreSimilarEpgAssetsEnabled { get; set; }
        public bool AreNextEpgAssetsEnabled { get; set; }
        public bool IsRealTimeEpgEnabled { get; set; }
        /// <summary>
        /// Starts at 0, like every int here without an initializer.
        /// </summary>
        public int RealTimeEpgTimeSync { get; set; }
        /// <summary>
        /// Assets use the page key Asset unless another key is configured.
        /// </summary>
        public string DefaultAssetPageKey { get; set; } = "Asset";
        public int ShowingAvailabilityDateDays { get; set; }
        public bool IsShareButtonEnabled { get; set; }
        public bool IsPagingEnabled { get; set; } = true;

        // Purchases.
        public bool IsInAppPurchasesEnabled { get; set; }
        public bool IsWebPurchasesEnabled { get; set; }
        public bool ArePromoCodesEnabled { get; set; }
        public bool IsNetflixSubscriptionModeEnabled { get; set; }
        public bool IsShowingPaymentInfoAllowed { get; set; }
        public bool IsBuyButtonVisibleForHowToWatchVodButton { get; set; }
        public bool IsHowToWatchTextVisible { get; set; }
        public bool ShowCMSPagesHowToWatch { get; set; }

        // Geolocation.
        public bool IsGeolocationRestrictionEnabled { get; set; }
        public bool IsGeoProductRestrictionsEnabled { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until set. It maps string keys to bools, and
        /// CalleLinConstants.GeolocalizationOperations holds the strings Watch and Purchase.
        /// </summary>
        public Dictionary<string, bool> GeolocalizationOperations { get; set; }

        // Layout.
        public bool IsChannelIconVisible { get; set; } = true;
        public bool ShowChannelNameForLive { get; set; }
        public bool IsNoTimeShiftIconVisible { get; set; }
        public bool IsPrimeTimesSectionOnChannelViewVisible { get; set; }
        public bool IsLandingPageChannelsListEnabled { get; set; }
        public bool IsBannersMarginEnabled { get; set; } = true;
        public bool AddDotAfterMonth { get; set; }

        // Rate this app.
        public bool IsRateThisAppEnabled { get; set; }
        /// <summary>
        /// Both day thresholds start at 0.
        /// </summary>
        public int MinimumNumberOfDaysWithApplicationInstalled { get; set; }
        public int MinimumNumberOfDaysSinceLastDeviceError { get; set; }
    }
}
