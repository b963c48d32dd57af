using Xamarin.Forms;

namespace Beltetec.XF.Pages
{
    /// <summary>
    /// The named elements and the item template loaders that the code-built layout
    /// (LandingLandscapePage.Layout.cs) sets: the channel logo tile of
    /// LandingLandscapePage.LogoAndChannelTemplates.cs (LogoTemplate), the hit tile of the same file
    /// (ChannelTemplate) and the CMS tile of .CmsContentTemplate.cs (CreateItemTemplate).
    /// </summary>
    public partial class LandingLandscapePage
    {
        private VellaTix.Sdk.XF.Pages.BaseContentPage LandingPage;
        private Grid MainGrid;
        private VellaTix.Sdk.XF.Controls.ExtendedButton JoinUsButton;

        private object LoadChannelTemplate() => new LogoTemplate { root = this }.LoadDataTemplate();

        private object LoadHitTemplate() => new ChannelTemplate { root = this }.LoadDataTemplate();

        private object LoadCmsContentTemplate() => CreateItemTemplate().CreateContent();
    }
}
