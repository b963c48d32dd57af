/*
 * Carries the startup answer in one object: the version check, untyped settings, the device and
 * region rules, banners, recommendations and page content keyed by name, the server time, feature
 * and page configuration, text resources and logotypes. It is plain data with no behaviour and
 * inherits whatever ServiceResponse declares.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Video.Devices.Messages;
using Dordenor.Belberel.MobileManagement.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using static VellaTix.Contracts.Configurations.FunctionalityEnablingConfig;
using VellaTix.Contracts.Configurations;

namespace VellaTix.Contracts.Messages
{
    /// <summary>
    /// Startup payload. Banners and AvailableCookiePoliceCodenames start as empty lists, so they
    /// are never null unless set to null.
    /// </summary>
    public class BootstrapResponse : ServiceResponse
    {
        /// <summary>
        /// Its Action says whether this app version may go on, should be updated or must be
        /// updated.
        /// </summary>
        public CheckVersionResponse CheckVersion { get; set; }
        /// <summary>
        /// Values are untyped objects, so clients must check each setting's shape themselves.
        /// </summary>
        public Dictionary<string, object> Settings { get; set; }
        public bool IsDeviceAllowed { get; set; }
        public DeviceRuleResult DeviceRule { get; set; }
        public List<RegionResult> Regions { get; set; }
        public Dictionary<string, bool> GeolocalizationOperations { get; set; }
        public List<BannersInfoResult> Banners { get; set; } = new List<BannersInfoResult>();
        /// <summary>
        /// Unlike Banners, this and Cms have no initializer, so they stay null unless set.
        /// </summary>
        public Dictionary<string, List<RecommendationTileResult>> Recommendations { get; set; }
        public Dictionary<string, List<PageContentInfoResult>> Cms { get; set; }
        /// <summary>
        /// A DateTimeOffset keeps the server's offset, so the time zone is not lost when it is
        /// compared with local time.
        /// </summary>
        public DateTimeOffset ServerTime { get; set; }
        public PlatformFunctionalityConfig FunctionalityConfig { get; set; }
        public PlatformPagesConfigItems PagesConfig { get; set; }
        public List<GeolocalizationInfo> GeolocalizationInfo { get; set; }
        /// <summary>
        /// Text resources keyed by name, each value a plain string, unlike the untyped Settings
        /// values.
        /// </summary>
        public Dictionary<string,string> Resources { get; set; }
        public LogotypeResult Logotypes { get; set; }
        public List<string> AvailableCookiePoliceCodenames { get; set; } = new List<string>();

    }
}
