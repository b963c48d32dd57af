/*
 * Code-behind whose constructor builds this view from its paired XAML markup.
 */
namespace VellaTix.Sdk.XF.Views
{
    public partial class FullscreenPlayerAdsView : TransparentGrid
    {
        public FullscreenPlayerAdsView()
        {
            InitializeComponent();
        }
    }
}
