/*
 * Startup request and result for a client. The args give the platform, the application tag and the
 * requested setting keys, and can be filled from BootstrapArgs. The response returns settings by
 * key, recommendation tiles per key, the platform feature switches, banners, logos and cookie
 * policy codenames.
 */
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Messages;
using static VellaTix.Contracts.Configurations.FunctionalityEnablingConfig;
using System.Collections.Generic;
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class SystemBootstrapArgs : IPlatformArgs
    {
        public SystemBootstrapArgs() { }

        /// <summary>
        /// A null bootstrapArgs throws NullReferenceException at the first read.
        /// </summary>
        public SystemBootstrapArgs(BootstrapArgs bootstrapArgs)
        {
            PlatformCodename = bootstrapArgs.PlatformCodename;
            ApplicationTag = bootstrapArgs.ApplicationTag;
            Settings = bootstrapArgs.Settings;
        }

        public string PlatformCodename { get; set; }
        public string ApplicationTag { get; set; }
        public List<string> Settings { get; set; }
    }

    public class SystemBootstrapResponse : ServiceResponse
    {
        public Dictionary<string, object> Settings { get; set; }
        public Dictionary<string, List<RecommendationTileResult>> Recommendations { get; set; }
        public PlatformFunctionalityConfig FunctionalityConfig { get; set; }
        /// <summary>
        /// Banners and the cookie policy codenames start as empty lists; the other members start
        /// null.
        /// </summary>
        public List<BannersInfoResult> Banners { get; set; } = new List<BannersInfoResult>();
        public LogotypeResult Logotypes { get; set; }
        public List<string> AvailableCookiePoliceCodenames { get; set; } = new List<string>();
    }
}
