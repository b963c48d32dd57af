/*
 * Binds the controls of a registration page to a RegisterController through string-path bindings.
 * The constructor builds the XAML tree, attaches the bindings and then sets the controller as the
 * binding context. When the context is cleared, OnBindingContextChanged sets the controller back,
 * so the bindings keep a source.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using Dordenor.Module.Mobile.Visuals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : BaseContentPage, IRemoveCastFromNavigation
    {
        public RegisterPage()
        {
            InitializeComponent();

            // The bindings are attached before any context exists. Xamarin.Forms resolves their
            // paths when BindingContext is assigned on the next step, so this order needs no
            // re-binding.
            ApplyBindings();

            // One instance serves as both the binding source and Presenter, so
            // OnBindingContextChanged can later restore the same controller.
            BindingContext = Presenter = new RegisterController();

            // nameof passes the event name as the string "SizeChanged", with View_SizeChanged as
            // the handler.
            this.DynamicInvoke(nameof(this.SizeChanged), View_SizeChanged);
        }

        private void ApplyBindings()
        {
            AppleLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.AppleLoginModel.IsSectionVisible");
            AppleLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.AppleLoginModel.IsButtonEnabled");
            // The command paths use nameof, so renaming a controller command breaks the build. The
            // "Model..." paths are plain strings and are checked only at runtime.
            AppleLoginButton.SetBinding(Belberel.Social.XF.Controls.AppleLoginButton.ErrorCommandProperty, nameof(RegisterController.SocialLoginErrorCommand));
            AppleLoginButton.SetBinding(Belberel.Social.XF.Controls.AppleLoginButton.SuccessCommandProperty, nameof(RegisterController.SocialRegisterSuccessCommand));

            FacebookLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.FacebookLoginModel.IsSectionVisible");
            FacebookLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.FacebookLoginModel.IsButtonEnabled");
            FacebookLoginButton.SetBinding(Belberel.Social.XF.Controls.FacebookLoginButton.ErrorCommandProperty, nameof(RegisterController.SocialLoginErrorCommand));
            FacebookLoginButton.SetBinding(Belberel.Social.XF.Controls.FacebookLoginButton.SuccessCommandProperty, nameof(RegisterController.SocialRegisterSuccessCommand));
            FacebookLoginButton.SetBinding(Belberel.Social.XF.Controls.FacebookLoginButton.PermissionsProperty, "Model.FacebookLoginModel.Permissions");

            GoogleLoginButton.SetBinding(VisualElement.IsVisibleProperty, "Model.GoogleLoginModel.IsSectionVisible");
            GoogleLoginButton.SetBinding(Belberel.Social.XF.Controls.GoogleLoginButton.IosClientIdProperty, "Model.GoogleLoginModel.IosClientId");
            GoogleLoginButton.SetBinding(VisualElement.IsEnabledProperty, "Model.GoogleLoginModel.IsButtonEnabled");
            GoogleLoginButton.SetBinding(Belberel.Social.XF.Controls.GoogleLoginButton.ErrorCommandProperty, nameof(RegisterController.SocialLoginErrorCommand));
            GoogleLoginButton.SetBinding(Belberel.Social.XF.Controls.GoogleLoginButton.SuccessCommandProperty, nameof(RegisterController.SocialRegisterSuccessCommand));
            GoogleLoginButton.SetBinding(Belberel.Social.XF.Controls.GoogleLoginButton.ServerClientIdProperty, "Model.GoogleLoginModel.ServerClientId");

            // Entry.Text binds two-way by default, so typing writes back to Model.Password.
            PasswordEntry.SetBinding(Entry.TextProperty, "Model.Password");
            PasswordEntry.SetBinding(CustomEntry.TextChangedCommandProperty, nameof(RegisterController.InputChangedCommand));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A null context would detach every binding above. Reassigning Presenter runs this
            // override again, and that pass sees a non-null context and stops.
            if (this.BindingContext == null &&
                Presenter != null)
                BindingContext = Presenter;
        }
    }
}
