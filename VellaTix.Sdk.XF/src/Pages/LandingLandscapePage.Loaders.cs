using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The named elements and the item template loaders that the code-built layout
    /// (LandingLandscapePage.Layout.cs) sets; the loaders make the tiles of
    /// LandingLandscapePage.ChannelLogoTemplate.cs, .HitTemplate.cs and .CmsContentTemplate.cs.
    /// </summary>
    public partial class LandingLandscapePage
    {
        private LandingLandscapePage LandingPage;
        private Grid MainGrid;
        private Controls.ExtendedButton JoinUsButton;

        private sealed class ChannelItemTemplate
        {
            internal LandingLandscapePage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => CreateImageItemTemplate().CreateContent();
        }

        private sealed class HitItemTemplate
        {
            internal LandingLandscapePage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateItemTemplate().CreateContent();
        }

        private sealed class CmsContentItemTemplate
        {
            internal LandingLandscapePage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateLandscapeItemView();
        }
    }
}
