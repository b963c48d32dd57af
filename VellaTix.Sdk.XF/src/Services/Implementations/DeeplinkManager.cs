/*
 * Turns a registered URI into DeepLinkData on demand and builds portal URLs for assets.
 * RegisterLink only stores the URI. GetDeepLink parses it through HandleAppLink when the host is a
 * configured app-link host, and through HandleDeepLink otherwise. It then reads the result both
 * handlers leave in currentDeepLink and clears both fields, so each registered link is returned
 * once.
 */
using Autofac;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services.Implementations;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.XF.Views;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class DeepLinkManager
    {
        private static DeepLinkManager instance;

        private DeepLinkData currentDeepLink;

        private Uri currentUri;
        public static DeepLinkManager Instance => instance ?? (instance = new DeepLinkManager());

        private DeepLinkManager()
        {
        }
        public void RegisterLink(Uri uri)
        {
            currentUri = uri;
        }

        public DeepLinkData GetDeepLink()
        {
            if (currentUri == null)
            {
                return null;
            }

            // The configuration is optional; without it or its host list, every URI takes the
            // query-string route.
            var appLinkConfiguration = AppContainer.Container.BeginLifetimeScope().ResolveOptional<IAppLinkConfiguration>();
            if (appLinkConfiguration?.AppLinkHosts != null && appLinkConfiguration.AppLinkHosts.Contains(currentUri.Host))
            {
                HandleAppLink(appLinkConfiguration, currentUri);
            }
            else
            {
                HandleDeepLink(currentUri);
            }

            // A second call returns null until RegisterLink runs again; an app link that matched
            // nothing also yields null and is discarded.
            var copy = this.currentDeepLink;

            this.currentDeepLink = null;
            this.currentUri = null;

            return copy;
        }

        /// <summary>
        /// Links to an asset's page on the portal, in the form the app's own link handling opens again
        /// (an asset page path whose last segment is the tile id): programmes under epg/audition,
        /// series and seasons under series, anything else under vod.
        /// </summary>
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

            // Trimming keeps a single slash before the path; a null portalUrl gives a string
            // starting with "/".
            return $"{(portalUrl ?? string.Empty).TrimEnd('/')}/{pagePath}/{asset.Id}";
        }

        private void HandleAppLink(IAppLinkConfiguration appLinkConfiguration, Uri uri)
        {
            // Paths outside the asset-page prefixes leave the result null.
            if (appLinkConfiguration.AssetPageAbsolutePathPrefixes.Any(x => uri.AbsolutePath.StartsWith(x)))
            {
                // Keeps three characters, a dot and any digits from the start of the last segment,
                // e.g. "prg.123" from "prg.123/"; the target is always "audition", whatever the
                // prefix.
                var result = Regex.Match(uri.Segments.LastOrDefault() ?? string.Empty, "^...\\.\\d*");
                if (!result.Success)
                {
                    return;
                }

                Logger.WriteLine($"tileId: {result}");

                var dict = new Dictionary<string, string> { { "id", result.Value } };

                this.currentDeepLink = new DeepLinkData("audition", dict);
            }
        }

        private void HandleDeepLink(Uri uri)
        {
            // Query starts with '?', hence that separator. Keys and values are lowercased.
            // "?ID=Ab&x&y=1=2&id=cd" gives {id: ab}, because pairs that do not split into exactly
            // two parts are dropped and a repeated key keeps its first value.
            var dict = uri.Query.ToLowerInvariant()
                .Split('?', '&')
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s.Split('='))
                .Where(i => i.Length == 2)
                .GroupBy(i => i[0], i => i[1])
                .ToDictionary(g =>
                        g.Key,
                    g => g.FirstOrDefault());

            this.currentDeepLink = new DeepLinkData(uri.Host, dict);
        }
    }
}
