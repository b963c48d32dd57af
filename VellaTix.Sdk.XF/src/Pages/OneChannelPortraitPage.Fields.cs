using FFImageLoading.Forms;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The named elements and the constructor of the code-built layout in
    /// OneChannelPortraitPage.xaml.cs (as OneChannelLandscapePage has them).
    /// </summary>
    public partial class OneChannelPortraitPage
    {
        private CachedImage CoverImage;
        private global::VellaTix.Sdk.XF.Controls.AgeRatingIcon AgeRatingIcon;
        private DordenorGridView ProgramList;

        public OneChannelPortraitPage()
        {
            BindingContext = GetDependency<global::VellaTix.Sdk.XF.Controllers.OneChannelPageController>();
            InitializeComponent();
        }
    }
}
