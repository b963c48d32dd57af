/*
 * Sets up a page listing VOD items: the constructor merges the page definition's parameters with
 * those passed in, then derives the title, analytics name, icon and view model before building the
 * XAML. SetBindingContext and SetIcon are virtual, so subclasses can swap the view model or icon,
 * and ScrollContentToTop returns the grid to its first item.
 */
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class BaseVodsPage : BaseTemplatedPage, IScrollContentToTop
    {
        public BaseVodsPage(string pageKey = "Vods")
            : this(new VodsPageParameters(pageKey))
        {
        }

        public BaseVodsPage(VodsPageParameters pageParameters)
            : base(pageParameters)
        {
            // Without a page definition the constructor stops here, leaving VodsPageParameters
            // null and InitializeComponent uncalled.
            if (PageDefinition == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(pageParameters.Title))
            {
                Title = pageParameters.Title;
            }

            // A copy of the definition's parameters receives the merge; if there are none, or they
            // are another type, the passed parameters are used unmerged.
            VodsPageParameters = PageDefinition.Data.Parameters?.ShallowCopy() as VodsPageParameters ?? pageParameters;
            if (pageParameters != null && !ReferenceEquals(VodsPageParameters, pageParameters))
            {
                VodsPageParameters.MergeParameters(pageParameters);
            }

            AnalyticsPageName = $"Vods ({VodsPageParameters?.CollectionCodename})";

            SetIcon();

            SetBindingContext(VodsPageParameters);

            InitializeComponent();

            if (PageDefinition.IsInMenu)
            {
                ToolbarItems.Clear();
            }

            this.On<iOS>().SetUseSafeArea(true);

        }

        public VodsPageParameters VodsPageParameters { get; }

        protected virtual void SetBindingContext(VodsPageParameters parameters)
        {
            var viewModel = this.GetDependency<VodsViewModel>();
            viewModel.SetParameter(parameters);
            BindingContext = viewModel;
        }

        public void ScrollContentToTop()
        {
            GridView.ScrollToItemWithIndex(0, false);
        }

        protected virtual void SetIcon()
        {
            // An icon that is already set is kept; otherwise a size-24 font icon is used.
            if (IconImageSource == null)
            {
                var imageSource = GetFontImageSource("FontIconMovies", 24, null);

                IconImageSource = imageSource;
            }
        }

    }
}
