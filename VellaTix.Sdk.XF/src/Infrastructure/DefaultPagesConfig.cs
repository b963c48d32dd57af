/*
 * Supplies a fixed set of page configurations, each visible to all users through
 * SectionTarget.All. Only the SystemPage entry is given a display name and flagged for the context
 * menu.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using SectionTarget = VellaTix.Contracts.Messages.SectionTarget;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Infrastructure
{
    public class DefaultPagesConfig : IPagesConfig
    {
        private readonly IStringsService stringsService;
        public DefaultPagesConfig(IStringsService stringsService)
        {
            this.stringsService = stringsService;
        }
        /// <summary>
        /// A new list is built on each call, so a caller that changes it does not affect later
        /// results. The system page title is looked up through the strings service each time.
        /// </summary>
        public IEnumerable<PageConfigItem> GetPagesConfig()
        {
            return new List<PageConfigItem>
            {
                new PageConfigItem { TemplateCodename = "Collection" , VisibilityForUser = SectionTarget.All },
                new PageConfigItem { TemplateCodename = "Product" , VisibilityForUser = SectionTarget.All },
                new PageConfigItem { TemplateCodename = "Svods" , VisibilityForUser = SectionTarget.All },
                new PageConfigItem { TemplateCodename = "Vods" , VisibilityForUser = SectionTarget.All, Parameters = new Dictionary<string, string>() {} },
                new PageConfigItem { TemplateCodename = "LocalVods" , VisibilityForUser = SectionTarget.All},
                new PageConfigItem
                {
                    TemplateCodename = "SystemPage" ,
                    VisibilityForUser = SectionTarget.All,
                    Name = stringsService.Format("sdk.mobileSystemPageTitle"),
                    IsInContextMenu = true
                }
            };
        }
    }
}
