using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Links to an asset's page on the portal, in the form the app's own link handling opens again
    /// (an asset page path whose last segment is the tile id): programmes under epg/audition,
    /// series and seasons under series, anything else under vod.
    /// </summary>
    public static class DeepLinkManager
    {
        public static string CreateDeepLinkUrl(string portalUrl, AssetLiveData asset)
        {
            string pagePath;
            switch (asset.Type)
            {
                case "prg":
                    pagePath = "epg/audition";
                    break;
                case "ser":
                case "ssn":
                    pagePath = "series";
                    break;
                default:
                    pagePath = "vod";
                    break;
            }

            return $"{(portalUrl ?? string.Empty).TrimEnd('/')}/{pagePath}/{asset.Id}";
        }
    }
}
