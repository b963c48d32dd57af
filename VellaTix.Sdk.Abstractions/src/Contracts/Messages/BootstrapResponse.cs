/*
 * Holds the startup answer as the SDK reads it: version check, untyped settings, banners, device
 * and region rules, recommendations and page content, server time, feature and page configuration,
 * geolocation details and text resources. Only Banners and AvailableCookiePoliceCodenames start as
 * empty lists, and every other reference stays null until set.
 */
using System;
using System.Collections.Generic;
using static VellaTix.Sdk.Abstractions.Contracts.Messages.FunctionalityEnablingConfig;
using PageContentInfoResult = VellaTix.Contracts.Messages.PageContentInfoResult;
using RecommendationTileResult = Dordenor.Belberel.Tiles.Messages.RecommendationTileResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BootstrapResponse : ServiceResponse
    {
        public CheckVersionResponse CheckVersion { get; set; }

        /// <summary>
        /// Values are untyped objects, so whoever reads them must check each setting's shape.
        /// </summary>
        public Dictionary<string, object> Settings { get; set; }

        public List<BannersInfoResult> Banners { get; set; } = new List<BannersInfoResult>();

        public bool IsDeviceAllowed { get; set; }

        public DeviceRuleResult DeviceRule { get; set; }

        /// <summary>
        /// RegionResult resolves to this namespace's own type, not the IpRestriction contract's
        /// RegionResult.
        /// </summary>
        public List<RegionResult> Regions { get; set; }

        public Dictionary<string, bool> GeolocalizationOperations { get; set; }

        public Dictionary<string, List<RecommendationTileResult>> Recommendations { get; set; }

        public Dictionary<string, List<PageContentInfoResult>> Cms { get; set; }

        public DateTimeOffset ServerTime { get; set; }

        public List<string> AvailableCookiePoliceCodenames { get; set; } = new List<string>();
        public PlatformFunctionalityConfig FunctionalityConfig { get; set; }

        public PlatformPagesConfigItems PagesConfig { get; set; }


        public List<GeolocalizationInfo> GeolocalizationInfo { get; set; }


        public Dictionary<string, string> Resources { get; set; }
    }
}
