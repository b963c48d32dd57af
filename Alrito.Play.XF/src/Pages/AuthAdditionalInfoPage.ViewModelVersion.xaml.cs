/*
 * Sets up the page each time it appears: it reads the auth-flow flag from the shared context
 * service into the view model, then subscribes once to the close-alert message sent by
 * RegisterDataModel. The "already subscribed" guard is kept as a context property, not as a page
 * field.
 */
using System;
using Alrito.Play.XF.ViewModels;
using Alrito.Play.XF.ViewModels.Pages;
using Dordenor.Sdk.Abstractions.Context;
using Dordenor.Video.Contracts.Serialization;
using Dordenor.Video.Contracts.Serialization.Member;
using Dordenor.Video.Contracts.Serialization.Settings;
using Dordenor.Video.Contracts.Serialization.User;
using Dordenor.Video.XF.Helpers;
using Dordenor.Video.XF.Resources.Texts;
using VellaTix.Sdk.Portable.Services;
using Belberel.User.Contracts.Operations.Auth;
using Xamarin.Forms;

namespace Alrito.Play.XF.Pages
{
    public partial class AuthAdditionalInfoPage
    {
        #region -- Public properties ------------------------------------------

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if the base model is any other type.
        /// </summary>
        public new AuthAdditionalInfoPageViewModel Model
            => (AuthAdditionalInfoPageViewModel) base.Model;

        #endregion

        #region -- Overrided methods ------------------------------------------

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var contextService = Context.Services.Get<IContextService>();
            var isAuthFlow = contextService.GetProperty<bool>(Constants.IsAuthFlow);
            Model.IsRegisterEnabled = isAuthFlow;

            SetAlertNegativeCommands();
        }

        #endregion

        #region -- Private helpers --------------------------------------------

        private void SetAlertNegativeCommands()
        {
            var contextService = Context.Services.Get<IContextService>();

            // Because OnAppearing runs on every appearance, this guard stops a second subscription
            // after the first.
            if (!contextService.GetProperty<bool>(Constants.CloseAlertNegativeCommandsSubscribed))
            {
                // The sender is ignored, and the handler is queued onto the UI thread, so it runs
                // there whatever thread sends the message.
                MessagingCenter.Subscribe<RegisterDataModel>(this, "CloseAlertNegativeCommand",
                    sender => Device.BeginInvokeOnMainThread(OnCloseAlertNegativeCommand));

                // Nothing here sets this flag back to false.
                contextService.SetProperty(Constants.CloseAlertNegativeCommandsSubscribed, true);
            }
        }

        #endregion
    }
}
