/*
 * A page that hands its VodsPageParameters to BaseVodsPage unchanged and adds nothing else.
 */
using VellaTix.Sdk.Abstractions.Models.PageParameters;

namespace VellaTix.Sdk.XF.Pages
{
    public class CollectionPage : BaseVodsPage
    {
        public CollectionPage(VodsPageParameters vodsPageParameters) : base(vodsPageParameters)
        {
        }
    }
}
