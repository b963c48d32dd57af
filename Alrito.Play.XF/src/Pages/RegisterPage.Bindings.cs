/*
 * Wires the registration page's social sign-in buttons and password entry to model values and
 * commands through string binding paths resolved against the binding context. Each social button
 * takes visibility and enabled state from its own model section. All three buttons share one error
 * command and one success command, so the handlers must tell the providers apart themselves.
 * Provider settings and the password text and hints come from the model.
 */
using System.ComponentModel;
using Dordenor.Sdk.Portable;
using Alrito.Play.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions;
using Belberel.Social.XF;
using Belberel.Social.XF.Controls;
using Xamarin.Essentials;

namespace Alrito.Play.XF.Pages
{
	public partial class RegisterPage : BaseContentPage, INotifyPropertyChanged
	{
		/// <summary>
		/// Paths are plain strings, so a misspelt path fails quietly at runtime and leaves the
		/// property at its default value.
		/// </summary>
		private void ApplyBindings()
		{
			AppleLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.AppleLoginModel.IsSectionVisible");
			AppleLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.AppleLoginModel.IsButtonEnabled");
			AppleLoginButton.SetBinding(AppleLoginButton.OnErrorCommandProperty, "SocialLoginErrorCommand");
			AppleLoginButton.SetBinding(AppleLoginButton.OnSuccessCommandProperty, "SocialRegisterSuccessCommand");

			FacebookLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.FacebookLoginModel.IsSectionVisible");
			FacebookLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.FacebookLoginModel.IsButtonEnabled");
			FacebookLoginButton.SetBinding(FacebookLoginButton.OnErrorCommandProperty, "SocialLoginErrorCommand");
			FacebookLoginButton.SetBinding(FacebookLoginButton.OnSuccessCommandProperty, "SocialRegisterSuccessCommand");
			// The Facebook permissions requested at sign-in come from the model.
			FacebookLoginButton.SetBinding(FacebookLoginButton.PermissionsProperty, "Model.FacebookLoginModel.Permissions");

			GoogleLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.GoogleLoginModel.IsSectionVisible");
			GoogleLoginButton.SetBinding(GoogleLoginButton.IosClientIdProperty, "Model.GoogleLoginModel.IosClientId");
			GoogleLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.GoogleLoginModel.IsButtonEnabled");
			GoogleLoginButton.SetBinding(GoogleLoginButton.OnErrorCommandProperty, "SocialLoginErrorCommand");
			GoogleLoginButton.SetBinding(GoogleLoginButton.OnSuccessCommandProperty, "SocialRegisterSuccessCommand");
			// The button's web client ID is fed from the model's ServerClientId.
			GoogleLoginButton.SetBinding(GoogleLoginButton.WebClientIdProperty, "Model.GoogleLoginModel.ServerClientId");

			PasswordEntry.SetBinding(Entry.TextProperty, "Model.Password");
			// The command runs on each text change, which lets the page re-check input as the user
			// types.
			PasswordEntry.SetBinding(CustomEntry.TextChangedCommandProperty, "InputChangedCommand");
			PasswordEntry.SetBinding(CustomEntry.InfoTextProperty, "Model.PasswordRequirementsInfo");
		}
	}
}
