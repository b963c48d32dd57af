/*
 * Lists the hosts accepted for app links and the URL path prefixes that mark asset pages; each
 * property builds a new list on every read.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace Beltetec.XF.Services.Implementations {
    public class BeltetecAppLinkConfiguration : IAppLinkConfiguration
    {
        public IList<string> AppLinkHosts => new List<string>
        {
            "media.example",
            "www.media.example",
            "app.media.example",
            "www.app.media.example",
            "uat.media.example",
            "www.uat.media.example",
        };

        public IList<string> AssetPageAbsolutePathPrefixes => new List<string>
        {
            "/epg/audition/",
            "/vod/",
            "/series/",
        };
    }
}
