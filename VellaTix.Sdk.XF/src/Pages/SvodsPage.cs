/*
 * BaseVodsPage subclass that passes the string "Svods" to its base by default, or forwards
 * supplied page parameters.
 */
using VellaTix.Sdk.Abstractions.Models.PageParameters;

namespace VellaTix.Sdk.XF.Pages
{
    public class SvodsPage : BaseVodsPage
    {
        public SvodsPage() : base("Svods")
        {
        }

        public SvodsPage(VodsPageParameters pageParameters) : base(pageParameters)
        {
        }
    }
}
