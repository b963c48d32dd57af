using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The named elements and the item template loaders that the code-built layout
    /// (LandingPortraitPage.Layout.cs) sets: ChannelItemTemplate makes the channel logo tile of
    /// LandingPortraitPage.ChannelLogoTemplate.cs, HitItemTemplate the hit tile of .HitTemplate.cs (which looks
    /// resources up through root and parentValues), CmsContentItemTemplate the CMS tile of .CmsContentTemplate.cs.
    /// </summary>
    public partial class LandingPortraitPage
    {
        private LandingPortraitPage LandingPage;
        private Grid MainGrid;
        private ExtendedButton JoinUsButton;

        private sealed class ChannelItemTemplate
        {
            internal LandingPortraitPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => CreateImageTemplate().CreateContent();
        }

        private sealed partial class HitItemTemplate
        {
            internal LandingPortraitPage root;
            internal object[] parentValues;
        }

        private sealed class CmsContentItemTemplate
        {
            internal LandingPortraitPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.LoadItemTemplate();
        }
    }
}
