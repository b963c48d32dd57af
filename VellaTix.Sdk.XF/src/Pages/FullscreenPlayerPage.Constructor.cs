/*
 * Builds the fullscreen player page: once the XAML elements exist, the page's binding context and
 * title text are bound to Controller, and a tap on Container runs Controller's
 * ControlsVisibilityCommand.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullscreenPlayerPage : BaseContentPage
    {
        public FullscreenPlayerPage()
        {
            // This must run before the other two calls, because TitleLabel and Container only
            // exist after it.
            InitializeComponent();
            CreateBindings();
            CreateTapGestures();
        }

        private void CreateTapGestures()
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.BindTapCommand(() => Controller.ControlsVisibilityCommand, source: Controller);
            Container.GestureRecognizers.Add(tapGesture);
        }

        private void CreateBindings()
        {
            _ = this.BindingContext = Controller;

            // The path resolves Model.AssetDetails.TitleWithSubtitle against Controller, which is
            // given explicitly as the source.
            TitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(TalladexPlayerController.Model) + ".AssetDetails.TitleWithSubtitle", source: Controller));
        }
    }
}
