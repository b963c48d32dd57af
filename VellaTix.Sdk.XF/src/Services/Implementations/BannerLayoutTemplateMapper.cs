/*
 * Resolves a banner layout name to a template kind: the list and categories layouts each get their
 * own kind, while the other four listed layouts and any unlisted name resolve to
 * "banner-standard".
 */
using System.Collections.Generic;
using Belberel.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using BelberelConstants = VellaTix.Sdk.Portable.Infrastructure.CalleLinConstants;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class BannerLayoutTemplateMapper : IBannerLayoutTemplateMapper
    {
        private readonly Dictionary<string, string> templatesMap = new Dictionary<string, string>
        {
            {BelberelConstants.Banners.Layout.BannerPhoto, "banner-standard"},
            {BelberelConstants.Banners.Layout.BannerExtravaganza, "banner-standard"},
            {BelberelConstants.Banners.Layout.BannerPanorama, "banner-standard"},
            {BelberelConstants.Banners.Layout.BannerList, "banner-list"},
            {BelberelConstants.Banners.Layout.BannerWithChildren, "banner-standard"},
            {BelberelConstants.Banners.Layout.BannerCategories, "banner-categories"},
        };
        
        public string GetLayoutKind(string templateName)
        {
            // Keys compare ordinally and case-sensitively, so a name with different casing takes
            // the fallback, and a null name makes TryGetValue throw ArgumentNullException instead
            // of falling back.
            if (!templatesMap.TryGetValue(templateName, out var result))
            {
                result = "banner-standard";
            }

            return result;
        }
    }
}
