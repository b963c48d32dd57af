/*
 * Backs a web page screen that receives its page as a WebPageModel navigation parameter and offers
 * a command that closes the modal it sits in. The constructor stores its services before building
 * the command, since the command's closure uses the navigation service. SetParameter copies
 * close-button visibility and the URL into the controller's own Model, adding a web view query
 * marker to portal URLs.
 */
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class WebPageController : BaseController<WebPageModel>, INavigationParameter
    {
        protected readonly INavigationService navigationService;
        protected readonly ISettingsManager settingsManager;

        private const string webViewParameter = "?webView";
        private ICommand closeModalCommand;

        public WebPageController(INavigationService navigationService, ISettingsManager settingsManager)
        {
            this.navigationService = navigationService;
            this.settingsManager = settingsManager;

            SetCommands();
        }

        #region Properties

        public ICommand CloseModalCommand
        {
            get => closeModalCommand;
            private set
            {
                // Assigning the same command again raises no change notification.
                if (Equals(closeModalCommand, value)) return;

                closeModalCommand = value;
                this.OnPropertyChanged(nameof(CloseModalCommand));
            }
        }

        #endregion

        #region INavigationParameter

        public void SetParameter(object parameter)
        {
            // Parameters of any other type are ignored, leaving Model unchanged.
            if (!(parameter is WebPageModel model)) return;

            var portalUrl = settingsManager.GetSetting("Video.Urls.PortalUrl") as string;
            Model.IsCloseModalVisible = model.IsCloseModalVisible;

            // The marker is added only once. For example, "<portal>/page" becomes
            // "<portal>/page?webView", while URLs outside the portal are copied unchanged.
            if (model.Url.Contains(portalUrl) && !model.Url.Contains(webViewParameter))
            {
                Model.Url = model.Url + webViewParameter;
            }
            else
            {
                Model.Url = model.Url;
            }
        }

        #endregion

        #region Base Members

        protected override void SetCommands()
        {
            base.SetCommands();

            CloseModalCommand = new Command(async () => await navigationService.NavigationModals.CloseModalAsync());
        }

        #endregion
    }
}
