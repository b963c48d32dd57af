/*
 * BaseVodsPage subclass that passes the string "VodsLocal" to its base by default, or forwards
 * supplied page parameters.
 */
using VellaTix.Sdk.Abstractions.Models.PageParameters;

namespace VellaTix.Sdk.XF.Pages
{
    public class VodsLocalPage : BaseVodsPage
    {
        public VodsLocalPage() : base("VodsLocal")
        {
        }

        public VodsLocalPage(VodsPageParameters pageParameters) : base(pageParameters)
        {
        }
    }
}
