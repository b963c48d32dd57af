using System.ComponentModel;
using Dordenor.Sdk.Portable;
using Alrito.Play.Portable.Resources;
using Alrito.Play.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dordenor.Sdk.XF.Controls;
using Dordenor.Sdk.XF.Injectors;
using Dordenor.Sdk.XF.Pages;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Dordenor.Video.Contracts.Models;
using Belberel.Social.Abstractions;
using Belberel.Social.XF;
using Belberel.Social.XF.Controls;
using Xamarin.Essentials;

namespace Alrito.Play.XF.Pages
{
	[XamlFilePath("Pages\\RegisterPage.xaml")]
	public partial class RegisterPage : BaseContentPage, INotifyPropertyChanged
	{
		public RegisterPage()
		{
			InitializeComponent();
			// The named controls from the XAML exist only after InitializeComponent, so the
			// bindings must be applied after it.
			ApplyBindings();

			NavigationPage.SetHasNavigationBar(this, false);
			BackgroundColor = Color.White;

			if (DeviceInfo.Platform == DevicePlatform.iOS)
				AdditionalSpace.HeightRequest = Stack.Height - ContentView.Height - 50 - AgreementsLayout.Height - 25;
		}

		/// <summary>
		/// Binding paths are strings resolved against the page's BindingContext at runtime, so
		/// renaming a view-model property breaks the binding silently, with no compile error.
		/// </summary>
		private void ApplyBindings()
		{
			AppleLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.AppleLoginModel.IsSectionVisible");
			AppleLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.AppleLoginModel.IsButtonEnabled");
			// All three social buttons share one error command. On success they call the register
			// command, not a login command, because this is the sign-up screen.
			AppleLoginButton.SetBinding(AppleLoginButton.ErrorCommandProperty, "SocialLoginErrorCommand");
			AppleLoginButton.SetBinding(AppleLoginButton.SuccessCommandProperty, "SocialRegisterSuccessCommand");

			FacebookLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.FacebookLoginModel.IsSectionVisible");
			FacebookLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.FacebookLoginModel.IsButtonEnabled");
			FacebookLoginButton.SetBinding(FacebookLoginButton.ErrorCommandProperty, "SocialLoginErrorCommand");
			FacebookLoginButton.SetBinding(FacebookLoginButton.SuccessCommandProperty, "SocialRegisterSuccessCommand");
			FacebookLoginButton.SetBinding(FacebookLoginButton.PermissionsProperty, "Model.FacebookLoginModel.Permissions");

			GoogleLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.GoogleLoginModel.IsSectionVisible");
			// Google needs both client IDs bound: the iOS ID for the sign-in flow and the server
			// ID for the backend token.
			GoogleLoginButton.SetBinding(GoogleLoginButton.IosClientIdProperty, "Model.GoogleLoginModel.IosClientId");
			GoogleLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.GoogleLoginModel.IsButtonEnabled");
			GoogleLoginButton.SetBinding(GoogleLoginButton.ErrorCommandProperty, "SocialLoginErrorCommand");
			GoogleLoginButton.SetBinding(GoogleLoginButton.SuccessCommandProperty, "SocialRegisterSuccessCommand");
			GoogleLoginButton.SetBinding(GoogleLoginButton.ServerClientIdProperty, "Model.GoogleLoginModel.ServerClientId");

			PasswordEntry.SetBinding(Entry.TextProperty, "Model.Password");
			// InputChangedCommand runs on each edit so the view model can re-check the password
			// while the user types.
			PasswordEntry.SetBinding(CustomEntry.TextChangedCommandProperty, "InputChangedCommand");
			PasswordEntry.SetBinding(CustomEntry.InfoTextProperty, "Model.PasswordRequirementsInfo");
		}
	}
}
