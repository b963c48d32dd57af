/*
 * A Vods page whose view-definition lookup first reuses a definition already held by the views
 * configuration manager, if one matches both the view key and the category codename, before
 * falling back to the base lookup.
 */
using System.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;

namespace VellaTix.Sdk.XF.Pages
{
    public class VodsPage : BaseVodsPage
    {
        public VodsPage() : base("Vods")
        {
        }

        public VodsPage(VodsPageParameters pageParameters) : base(pageParameters)
        {
        }

        protected override IViewDefinition GetPageDefinition(BaseViewParameters viewParameters)
        {
            // Only VodsPageParameters with a non-empty category codename try the stored-definition
            // match; any other parameters go straight to the base lookup.
            if (viewParameters is VodsPageParameters vodsPageParameters && !string.IsNullOrEmpty(vodsPageParameters.CategoryCodename))
            {
                var cachedPageDefinition = viewsConfigurationManager.Value.ViewsDefinitions.FirstOrDefault(pd =>
                    pd.Data.Parameters is VodsPageParameters cachedPageParameters &&
                    cachedPageParameters.ViewKey == vodsPageParameters.ViewKey &&
                    cachedPageParameters.CategoryCodename == vodsPageParameters.CategoryCodename);

                // If no stored definition matches, control falls through to the base lookup below.
                if (cachedPageDefinition != null)
                {
                    return cachedPageDefinition;
                }
            }

            return base.GetPageDefinition(viewParameters);
        }
    }
}
