/*
 * Holds feature switches per platform: a string-keyed dictionary maps each entry to a nested set
 * of flags for playback features, recordings, guide views, account, purchase and display options,
 * plus a nested group of recommendation list flags. Platforms has no initializer, so it is null
 * until configuration assigns it. Each flag is a plain bool and reads false until set, so a
 * feature that an entry leaves out is off.
 */
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class FunctionalityEnablingConfig
    {
        /// <summary> If specific functionality is enabled or not. </summary>
        public IDictionary<string, PlatformFunctionalityConfig> Platforms {get; set;}

        /// <summary>
        /// Nested type, referenced from outside as
        /// FunctionalityEnablingConfig.PlatformFunctionalityConfig; one instance holds all switches
        /// for a single dictionary entry.
        /// </summary>
        public class PlatformFunctionalityConfig
        {
            /// <summary>
            /// LPvr and NPvr are independent switches; enabling one does not imply the other.
            /// </summary>
            public bool LPvr {get; set;}
            public bool NPvr {get; set;}
            public bool Catchups {get; set;}
            public bool Timeshift {get; set;}
            public bool Chromecast {get; set;}
            public bool AirPlay {get; set;}
            public bool NowOnTv {get; set;}
            public bool TvGuide {get; set;}

            /// <summary>
            /// dordenor.go does not support Assets, Widgets and Notifications.
            /// Use this functionality only if you are sure, that Dordenor Player supports it!
            /// </summary>
            [Obsolete]
            public bool MyZone {get; set;}
            public bool PinEdit {get; set;}
            public bool LocalVods {get; set;}
            public bool Vods {get; set;}
            /// <summary>
            /// No initializer, so this stays null unless set; read its flags only after a null
            /// check.
            /// </summary>
            public AssetRecommendation Recommendation {get; set;}
            public class AssetRecommendation
            {
                /// <summary>
                /// The three list flags are independent of each other and of the outer flags.
                /// </summary>
                public bool EpgRelatedList {get; set;}
                public bool EpgNextList {get; set;}
                public bool VodRelatedList {get; set;}
            }

            public bool LoginEnabled {get; set;}
            public bool RegisterEnabled {get; set;}
            public bool ChangePasswordEnabled {get; set;}
            public bool LandingPageGuestEnabled {get; set;}
            public bool LoginScreenOnStartEnabled {get; set;}
            public bool PresentationOfMobileApps {get; set;}
            public bool GuestsCanPlay {get; set;}
            public bool OneChannelModeEnabled {get; set;}
            public bool TrailersForGuestUsers {get; set;}
            public bool MainPageEnabled {get; set;}
            public bool MainPageForOneChannelPageEnabled {get; set;}
            public bool FacebookLikeCountsEnabled {get; set;}
            public bool YoutubeWatchCountsEnabled {get; set;}
            public bool PromoCodes {get; set;}
            public bool AgeRatingRestrictionEnabled {get; set;}
            public bool StarringEnabled {get; set;}
            public bool AdvancedFiltersEnabled {get; set;}
            /// <summary>
            /// In-app and web purchase switches are separate, so both, either or neither may be on.
            /// </summary>
            public bool InAppPurchasesEnabled {get; set;}
            public bool WebPurchasesEnabled {get; set;}
            public bool InvoiceHistoryEnabled {get; set;}
            public bool NetflixSubscriptionModeEnabled {get; set;}
            public bool OAuthExternalLoginPage {get; set;}
            public bool WatermarkingEnabled {get; set;}
            public bool TransactionHistoryEnabled { get; set; }
            public bool LandingPageChannelsListEnabled { get; set; }
            /// <summary>
            /// Delete user account is disabled by default, Client should explicitly enable it on platform
            /// </summary>
            public bool DeleteUserAccountDisabled { get; set; }
        }
    }
}
