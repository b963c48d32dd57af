using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The "now on TV" tab: the programmes on air, as headers, single programmes and carousels
    /// (NowOnTvTemplateSelector), from the stored page data that NowOnTvViewModel refreshes on each
    /// appearance.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NowOnTvPage : BaseTemplatedPage, IScrollContentToTop
    {
        public NowOnTvPage(BaseViewParameters viewParameters) : base(viewParameters)
        {
            AnalyticsPageName = CalleLinXFConstants.Analitics.NowOnTvPage;
            BindingContext = GetDependency<NowOnTvViewModel>();
            InitializeComponent();
        }

        public void ScrollContentToTop()
        {
            NowOnTvGridView.ScrollToItemWithIndex(0, true);
        }
    }
}
