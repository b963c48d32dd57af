/*
 * Holds per-platform settings for client-side analytics and tracking integrations. Platforms maps
 * a string key to an entry with one settings object per integration, and each of those derives
 * from BaseConfig for its Enabled switch and adds that integration's identifiers and URLs.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
    public class AnalyticsClientConfig
    {
        public class AnalyticsClientEntryConfig
        {
            /// <summary>
            /// Each sub-config is created up front, so a freshly built entry never has a null
            /// section and every integration starts with Enabled false.
            /// </summary>
            public GAConfig gaConfig { get; set; } = new GAConfig();
            public GTagConfig gtagConfig { get; set; } = new GTagConfig();
            public GTMConfig gtmConfig { get; set; } = new GTMConfig();
            public YouboraConfig youboraConfig { get; set; } = new YouboraConfig();
            public NuragoConfig nuragoConfig { get; set; } = new NuragoConfig();
            public FBPixelConfig fbpixelConfig { get; set; } = new FBPixelConfig();
            public HotjarConfig hotjarConfig { get; set; } = new HotjarConfig();
            public MatomoConfig matomoConfig { get; set; } = new MatomoConfig();
        }

        /// <summary>
        /// Not initialized, so it stays null until assigned; callers must check it before looking
        /// up a platform.
        /// </summary>
        public IDictionary<string, AnalyticsClientEntryConfig> Platforms { get; set; }
    }

    public class BaseConfig
    {
        /// <summary>
        /// Defaults to false, so an integration stays off unless its section sets this explicitly.
        /// </summary>
        public bool Enabled { get; set; }
    }

    public class FBPixelConfig : BaseConfig
    {
        public string PixelId { get; set; }
    }

    public class GAConfig : BaseConfig
    {
        public string WebId { get; set; }
    }

    public class GTagConfig : BaseConfig
    {
        public string WebId { get; set; }
    }

    public class GTMConfig : BaseConfig
    {
        public string WebId { get; set; }
    }

    public class YouboraConfig : BaseConfig
    {
        public string AccountName { get; set; }
        public string AppName { get; set; }
    }

    public class NuragoConfig : BaseConfig
    {
        public string ConfigUrl { get; set; }
        public string MediaId { get; set; }
        public string PlayerId { get; set; }
        public string ServiceBaseUrl { get; set; }
        public string ServiceEndPoint { get; set; }
        public string VisUrl { get; set; }
    }

    public class HotjarConfig : BaseConfig
    {
        public string HjId { get; set; }
        public string Version { get; set; }
    }

    public class MatomoConfig : BaseConfig
    {
        public string WebId { get; set; }
        public string MatomoUrl { get; set; }
        public string TrackerSrc { get; set; }
    }
}
