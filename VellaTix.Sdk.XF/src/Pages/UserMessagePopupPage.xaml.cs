/*
 * Shows a user message in a popup whose bindings and commands come from a controller resolved
 * through dependency lookup. The constructor hands the incoming parameter to the controller, then
 * sets the padding and builds the buttons from the controller's model. A cancel button is always
 * added, and a second link button is added only when the model asks for it.
 */
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class UserMessagePopupPage : BasePopupPage
    {
        private readonly IScreenDimensionsManager screenDimensionsManager;
        private readonly IStringsService stringService;
        private readonly UserMessagePopupController controller;

        public UserMessagePopupPage(object parameter) : base()
        {
            InitializeComponent();

            AnalyticsPageName = "User message screen";

            screenDimensionsManager = this.GetDependency<IScreenDimensionsManager>();
            stringService = this.GetDependency<IStringsService>();
            controller = this.GetDependency<UserMessagePopupController>();

            BindingContext = controller;
            // The parameter is handed over before SetButtons runs, because SetButtons reads
            // controller.Model.
            controller.SetParameter(parameter);

            SetPagePadding();
            SetButtons();
        }

        private void SetPagePadding()
        {
            double ltrbHorizontal = 24;
            double ltrbVertical = 48;

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // On tablets the padding leaves a 350 by 550 area centred on screen; for example,
                // a width of 768 gives (768 - 350) / 2 = 209 on each side.
                ltrbHorizontal = (screenDimensionsManager.ScreenWidthDIu - 350) / 2;
                ltrbVertical = (screenDimensionsManager.ScreenHeightDIu - 550) / 2;
            }

            var padding = new Thickness(ltrbHorizontal, ltrbVertical);

            // On Android the thickness is applied as the page padding; on other platforms it is
            // applied as the margin of the content.
            if (Device.RuntimePlatform == Device.Android)
            {
                Padding = padding;
            }
            else
            {
                Content.Margin = padding;
            }
        }

        private void SetButtons()
        {
            // The cancel text falls back to the localized "sdk.cancel" string when the model text
            // is null, empty or whitespace.
            var cancelButton = new Button
            {
                Text = !string.IsNullOrWhiteSpace(controller.Model.CancelText) ? controller.Model.CancelText : stringService.Format("sdk.cancel"),
                TextColor = Application.Current.Resources.GetResourceOrDefault<Color>("ColorTextLight"),
                BackgroundColor = Color.Transparent,
                Command = controller.ClosePopupCommand
            };

            ButtonsStackLayout.Children.Add(cancelButton);

            // When the more-info flag is off, the cancel button is the only button.
            if (!controller.Model.IsMoreInfoButtonVisible)
            {
                return;
            }

            // When no link text is given, the button shows the more-info link itself.
            var linkButton = new Button
            {
                Text = !string.IsNullOrWhiteSpace(controller.Model.LinkText) ? controller.Model.LinkText : controller.Model.MoreInfoLink,
                TextColor = Application.Current.Resources.GetResourceOrDefault<Color>("ColorSecondary"),
                BackgroundColor = Color.Transparent,
                Command = controller.GoToMoreInfoCommand
            };

            ButtonsStackLayout.Children.Add(linkButton);
        }
    }
}
