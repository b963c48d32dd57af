/*
 * Shows one operator message in a popup. SetParameter copies a MessageResult into the model. One
 * command closes the popup; the other closes it and opens the message's link in the device
 * browser. The more-info button shows only for a well-formed absolute link, the kind the Uri
 * constructor in GoToMoreInfoCommand accepts.
 */
using System;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// One operator message (MessageResult) in a popup: its title, text and image, a button that
    /// closes it and, when the message has a link, a button that opens the link.
    /// </summary>
    public class UserMessagePopupController : BaseController<UserMessagePopupModel>, INavigationParameter
    {
        private readonly INavigationService navigationService;
        private readonly IExternalLinksService externalLinksService;

        public UserMessagePopupController(INavigationService navigationService, IExternalLinksService externalLinksService)
        {
            this.navigationService = navigationService;
            this.externalLinksService = externalLinksService;

            SetCommands();
        }

        public ICommand ClosePopupCommand { get; private set; }

        public ICommand GoToMoreInfoCommand { get; private set; }

        public void SetParameter(object parameter)
        {
            // Parameters that are not a MessageResult leave the model unchanged.
            if (!(parameter is MessageResult message))
            {
                return;
            }

            Model.Title = message.Title;
            // Text is preferred; Content is used only when Text is null, so an empty Text is still
            // shown.
            Model.Message = message.Text ?? message.Content;
            Model.ImageUrl = message.ImageUrl;
            // The image shows only for a non-blank URL.
            Model.IsImageVisible = !string.IsNullOrWhiteSpace(message.ImageUrl);
            Model.CancelText = message.CancelText;
            Model.LinkText = message.LinkText;
            Model.MoreInfoLink = message.LinkUrl;
            // IsWellFormedUriString returns false for null, so a message without a link hides the
            // button.
            Model.IsMoreInfoButtonVisible = Uri.IsWellFormedUriString(message.LinkUrl, UriKind.Absolute);
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            ClosePopupCommand = new Command(async () => await navigationService.NavigationPopups.ClosePopupAsync());
            GoToMoreInfoCommand = new Command(async () =>
            {
                // The popup closes first, then the link opens with the label "User message".
                await navigationService.NavigationPopups.ClosePopupAsync();
                await externalLinksService.OpenDeviceBrowserScreenAsync(new Uri(Model.MoreInfoLink), "User message");
            });
        }
    }
}
