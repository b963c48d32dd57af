/*
 * Builds the delete-account confirmation page at runtime by loading its XAML and looking up its
 * named views, then binds the page's controller and model to view visibility, enabled state, text
 * and commands. The Apple, Facebook and Google sign-in sections are bound first, then the login
 * and password fields and the check action.
 */
namespace VellaTix.Sdk.XF.Pages
{
    using System.Reactive.Disposables;

    using Controllers;

    using Xamarin.Forms.Xaml;

    public partial class DeleteAccountConfirmationPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private void __InitComponentRuntime()
        {
            // The XAML has to be loaded first, because the named elements that the following
            // lookups find only exist after loading.
            this.LoadFromXaml(typeof(DeleteAccountConfirmationPage));
            Stack = this.FindByName<Xamarin.Forms.ScrollView>(nameof(Stack));
            PasswordEntry = this.FindByName<Controls.CustomEntry>(nameof(PasswordEntry));
        }

        private void SetupBindings()
        {
            // Each binding call takes a source object and a selector for one of its properties;
            // social sections use nested models.
            var controller = this.Controller<DeleteAccountConfirmationController>();
            var model = controller.Model;

            controller.BindIsVisible(model.AppleLoginModel, c => c.IsSectionVisible);
            controller.BindIsEnabled(model.AppleLoginModel, c => c.IsButtonEnabled);
            controller.BindCommand(controller, c => c.SocialLoginErrorCommand);
            controller.BindCommand(controller, c => c.SocialLoginSuccessCommand);

            controller.BindIsVisible(model.FacebookLoginModel, c => c.IsSectionVisible);
            controller.BindIsEnabled(model.FacebookLoginModel, c => c.IsButtonEnabled);
            controller.BindCommand(controller, c => c.SocialLoginErrorCommand);
            controller.BindCommand(controller, c => c.SocialLoginSuccessCommand);
            controller.BindText(model.FacebookLoginModel, c => c.Permissions);

            controller.BindText(model.GoogleLoginModel, c => c.IosClientId);
            controller.BindIsEnabled(model.GoogleLoginModel, c => c.IsButtonEnabled);
            controller.BindIsVisible(model.GoogleLoginModel, c => c.IsSectionVisible);
            controller.BindCommand(controller, c => c.SocialLoginErrorCommand);
            controller.BindCommand(controller, c => c.SocialLoginSuccessCommand);
            controller.BindText(model.GoogleLoginModel, c => c.ServerClientId);

            // Login and password come from the top-level model rather than a section model.
            controller.BindText(model, c => c.Login);
            controller.BindText(model, c => c.Password);
            controller.BindCommand(controller, c => c.CheckCommand);
            controller.BindIsEnabled(model, c => c.IsCheckButtonEnabled);
        }
    }
}
