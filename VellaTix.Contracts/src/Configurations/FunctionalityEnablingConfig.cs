/*
 * Maps each string platform key to a set of feature switches that SystemBootstrapResponse hands
 * out as FunctionalityConfig. Almost every switch is a plain bool, so any switch left unset is
 * false and the feature stays off. The recommendation switches sit in a nested object instead, and
 * that object is null unless it is supplied.
 */
using System;
using System.Collections.Generic;

namespace VellaTix.Contracts.Configurations
{
    public class FunctionalityEnablingConfig
    {
        /// <summary>
        /// Null until it is assigned, because no instance is created here (PageConfig, by contrast,
        /// builds its dictionary in its constructor). Reading a platform that is absent through the
        /// indexer of a standard Dictionary throws, so TryGetValue is the safer lookup.
        /// </summary>
        public IDictionary<string, PlatformFunctionalityConfig> Platforms { get; set; }

        public class PlatformFunctionalityConfig
        {
            public bool LPvr { get; set; }
            public bool NPvr { get; set; }
            public bool Catchups { get; set; }
            public bool Timeshift { get; set; }
            public bool Chromecast { get; set; }
            public bool AirPlay { get; set; }
            public bool NowOnTv { get; set; }
            public bool TvGuide { get; set; }
            /// <summary>
            /// Marked Obsolete, so code that reads or writes it still builds but gets a compiler
            /// warning.
            /// </summary>
            [Obsolete] public bool MyZone { get; set; }
            public bool PinEdit { get; set; }
            public bool LocalVods { get; set; }
            public bool Vods { get; set; }
            /// <summary>
            /// A reference type, unlike the bool switches beside it, so it is null when not
            /// provided. Check for null before reading its flags.
            /// </summary>
            public AssetRecommendation Recommendation { get; set; }
            public bool LoginEnabled { get; set; }
            public bool RegisterEnabled { get; set; }
            public bool ChangePasswordEnabled { get; set; }
            public bool LandingPageGuestEnabled { get; set; }
            public bool LoginScreenOnStartEnabled { get; set; }
            public bool PresentationOfMobileApps { get; set; }
            public bool GuestsCanPlay { get; set; }
            public bool OneChannelModeEnabled { get; set; }
            public bool TrailersForGuestUsers { get; set; }
            public bool MainPageEnabled { get; set; }
            public bool MainPageForOneChannelPageEnabled { get; set; }
            public bool FacebookLikeCountsEnabled { get; set; }
            public bool YoutubeWatchCountsEnabled { get; set; }
            public bool PromoCodes { get; set; }
            public bool AgeRatingRestrictionEnabled { get; set; }
            public bool StarringEnabled { get; set; }
            public bool AdvancedFiltersEnabled { get; set; }
            public bool InAppPurchasesEnabled { get; set; }
            public bool WebPurchasesEnabled { get; set; }
            public bool InvoiceHistoryEnabled { get; set; }
            public bool NetflixSubscriptionModeEnabled { get; set; }
            public bool OAuthExternalLoginPage { get; set; }
            public bool WatermarkingEnabled { get; set; }
            public bool TransactionHistoryEnabled { get; set; }
            public bool LandingPageChannelsListEnabled { get; set; }
            public bool RealTimeEpgEnabled { get; set; }
            public bool MoreButtonsForBannerSlotEnabled { get; set; }

            /// <summary>
            /// Each flag switches on one recommendation list: EPG related, EPG next, VOD related,
            /// or related to a series episode.
            /// </summary>
            public class AssetRecommendation
            {
                public bool EpgRelatedList { get; set; }
                public bool EpgNextList { get; set; }
                public bool VodRelatedList { get; set; }
                public bool SeriesEpisodeRelatedList { get; set; }
            }
        }
    }
}
