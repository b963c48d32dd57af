/*
 * Routes the login button and the keyboard action key on both entries into the controller's login
 * command, then moves focus by the model's visibility state. In the custom-field layout, a
 * keyboard press first reveals the custom input and scrolls to it before logging in.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Enums;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Views;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BaseContentPage, IRemoveCastFromNavigation
    {
        #region Private methods
        /// <summary>
        /// Both entries share one keyboard handler, which ignores the sender and acts only on the
        /// model's state.
        /// </summary>
        private void SetListeners()
        {
            PasswordEntry.OnKeyboardButtonClick += OnKeyboardButtonClick;
            CustomEntry.OnKeyboardButtonClick += OnKeyboardButtonClick;
            LoginButton.Init(OnLoginClick);
        }

        private void OnLoginClick()
        {
            Controller.OnLoginButtonClickCommand.Execute(null);

            var model = Controller?.Model;

            if (Controller == null || model == null)
            {
                return;
            }

            // Any state other than these two leaves focus where it is.
            switch (model.GetVisibilityState())
            {
                case LoginType.LoginAndPasswordWithoutCustom:
                    PasswordEntry.Next();
                    break;

                case LoginType.LoginWithCustom:
                    CustomEntry.Next();
                    break;
            }
        }

        private void OnKeyboardButtonClick(object sender)
        {
            ViewsFactory.HideKeyboard();

            var model = Controller?.Model;

            if (Controller == null || model == null)
            {
                return;
            }

            switch (model.GetVisibilityState())
            {
                case LoginType.LoginAndPasswordWithoutCustom:
                    OnLoginClick();
                    break;

                case LoginType.LoginWithCustom:
                    // The custom field is made visible before scrolling and moving focus; the
                    // scroll runs only when the custom element is a Xamarin.Forms Element.
                    model.IsCustomFieldVisible = true;

                    var element = model.CustomInputModel?.CustomElement as Element;
                    if (element != null)
                    {
                        Stack.ScrollToAsync(element, ScrollToPosition.End, true);
                    }

                    CustomEntry.Next();
                    OnLoginClick();
                    break;
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IRemoveCastFromNavigation reference.
        /// </summary>
        bool IRemoveCastFromNavigation.RemoveCasting => true;
        #endregion
    }
}
