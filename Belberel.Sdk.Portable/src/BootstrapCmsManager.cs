/*
 * Builds the list of footer static pages for the app's current language from the CMS section of a
 * bootstrap response. It looks up the CMS entry keyed by the language, keeps only items whose Lead
 * is an absolute URI, and returns an empty list when culture info, the CMS map or that entry is
 * missing.
 */
using System.Collections.Generic;
using System.Linq;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class BootstrapCmsManager : IBootstrapCmsManager
    {
        private ILocalizationService localizationService;

        public BootstrapCmsManager(ILocalizationService localizationService)
        {
            this.localizationService = localizationService;
        }

        /// <summary>
        /// Fetch additional static pages from bootstrap response
        /// </summary>
        /// <param name="bootstrapResponse"></param>
        /// <returns>List of <see cref="StaticPageModel"/></returns>
        public List<StaticPageModel> GetStaticPages(BootstrapResponse bootstrapResponse)
        {
            var staticPages = new List<StaticPageModel>();

            // With no culture info or no CMS map there is nothing to look up, so the caller gets
            // an empty list, never null.
            if (localizationService.GetApplicationCultureInfo() == null || bootstrapResponse?.Cms == null)
            {
                return staticPages;
            }

            var language = localizationService.GetApplicationLanguage();

            // For example, if the language formats as en, the lookup key is footer-en.
            var footerKey = string.Format("footer-{0}", language);

            if (bootstrapResponse.Cms.TryGetValue(footerKey, out var footerResponseCms) &&
                footerResponseCms != null)
            {
                staticPages = footerResponseCms
                        .Select(c =>
                        {
                            // Items whose Lead is not an absolute URI, such as a relative path or
                            // empty text, become null and are filtered out below. The result keeps
                            // the CMS order of the valid items.
                            if (System.Uri.TryCreate(c.Lead, System.UriKind.Absolute, out var uri))
                                return new StaticPageModel
                                {
                                    Codename = c.Codename,
                                    Title = c.Title,
                                    Uri = uri
                                };

                            return null;
                        })
                    .Where(c => c != null)
                    .ToList();
            }

            return staticPages;
        }
    }
}
