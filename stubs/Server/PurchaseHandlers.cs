// Part of the backend stand-in (see Program.cs): the server's start rules in the bootstrap answer
// (blocked device models, the app versions, the cookie policy), single CMS contents, and playing
// a paid title that the user owns (the products a user owns are kept by SettingsHandlers.cs).
// Its data: the StartRules key of data.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        private void RegisterPurchases()
        {
            var bootstrap = handlers["VellaTixBootstrap/Bootstrap"];
            On("VellaTixBootstrap/Bootstrap", c => StartRules(c, (JsonObject)ToNode(bootstrap(c))));
            On("VellaTixCms/GetContent", c =>
            {
                var content = store.Data["Cms"].AsArray().FirstOrDefault(x => (string)x["Codename"] == c.Str("codename"))
                    ?? throw new ApiError(2, "content_not_found", "This page does not exist.");
                return new { Content = CmsContent(content) };
            });
        }

        /// <summary>
        /// True when the title plays for the user: a free-access one for everyone, guests too; one with no product for every
        /// signed-in user; else when the user holds one of its products.
        /// </summary>
        private bool MayPlay(User u, Tile t) => t.FreeAccess || u != null && (t.IsFree || t.Products.Any(Owned(u).Contains));

        /// <summary>
        /// The start's server rules: a device model on the blocked list is not allowed; an app older
        /// than the minimum version must update, one older than the latest is told of the update; the
        /// cookie policies to accept.
        /// </summary>
        private JsonObject StartRules(Call c, JsonObject answer)
        {
            var rules = store.Data["StartRules"];
            if (rules["BlockedDeviceModels"].AsArray().Any(m => string.Equals((string)m, c.Str("Model"), StringComparison.OrdinalIgnoreCase)))
                answer["IsDeviceAllowed"] = false;
            var version = c.Str("AppVersion");
            var action = OlderVersion(version, (string)rules["MinimumAppVersion"]) ? 3 : OlderVersion(version, (string)rules["LatestAppVersion"]) ? 2 : 1;
            answer["CheckVersion"] = ToNode(new
            {
                Result = new { Success = true, Code = 0 }, Action = action, Version = action == 1 ? version : (string)rules["LatestAppVersion"],
                DefaultTitle = action == 1 ? null : "A new version is available",
                DefaultText = action == 3 ? "This version is no longer supported. Please update the app." : action == 2 ? "Update the app to get the latest features." : null,
                ShopUrl = (string)rules["ShopUrl"], HelpUrl = (string)rules["HelpUrl"],
            });
            answer["AvailableCookiePoliceCodenames"] = rules["CookiePolicyCodenames"].DeepClone();
            return answer;
        }

        private static bool OlderVersion(string version, string than)
        {
            if (string.IsNullOrEmpty(than)) return false;
            var a = (version ?? "0").Split('.').Select(p => int.TryParse(p, out var n) ? n : 0).ToArray();
            var b = than.Split('.').Select(p => int.TryParse(p, out var n) ? n : 0).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y) return x < y;
            }
            return false;
        }
    }
}
