/*
 * Fills the update prompt's model from a version-check result and offers two commands: one hands
 * control to the start actions to reach the main page, the other opens a link with the system
 * launcher. SetParameter must run before the page shows the links, because the model's URIs and
 * visibility flags are set only there.
 */
using System;
using System.Windows.Input;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The app-update prompt at start: links to the shop and the help page of the version check;
    /// the user may continue to the app unless the update is forced.
    /// </summary>
    public class AppUpdateController : BaseController<AppUpdateModel>
    {
        private readonly Abstractions.AppStart.IStartActions startActions;

        public AppUpdateController(Abstractions.AppStart.IStartActions startActions)
        {
            this.startActions = startActions;

            SetCommands();
        }

        public ICommand GoForwardCommand { get; private set; }

        public ICommand GoToUriCommand { get; private set; }

        public void SetParameter(CheckVersionData checkVersionData)
        {
            // ToUri returns null for a null, empty or relative URL, so a missing link leaves
            // ShopUri null instead of throwing.
            Model.ShopUri = ToUri(checkVersionData?.ShopUrl);
            Model.HelpUri = ToUri(checkVersionData?.HelpUrl);
            Model.IsFaqVisible = Model.HelpUri != null;
            // A null result gives a null Action, which is not ForceUpdate, so Continue stays
            // visible when no check data is passed.
            Model.IsContinueVisible = checkVersionData?.Action != CheckVersionAction.ForceUpdate;
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            GoForwardCommand = new Command(async () => await startActions.ContinueToMainPageAsync());
            GoToUriCommand = new Command<Uri>(async uri =>
            {
                // A bound link that was never set arrives as null and is skipped, so the launcher
                // is never called with null.
                if (uri != null)
                {
                    await Launcher.OpenAsync(uri);
                }
            });
        }

        private static Uri ToUri(string url) =>
            Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri : null;
    }
}
