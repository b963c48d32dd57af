/*
 * Holds the login page's binding definitions as static, read-only paths, built once per type
 * rather than per page. Paths beginning with "Model." resolve through the binding context's Model
 * property, while the others name commands on the binding context itself.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LoginPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private static readonly BindingBase KeyboardCustomBinding = new Binding("Model.KeyboardCustomField");
        private static readonly BindingBase CustomFieldBinding = new Binding("Model.CustomField");
        private static readonly BindingBase TextChangedCommandBinding = new Binding("TextChangedCommand");
        private static readonly BindingBase LoginCommandBinding = new Binding("LoginCommand");
        private static readonly BindingBase IsEnabledButtonLoginBinding = new Binding("Model.IsLoginButtonEnabled");
        private static readonly BindingBase IsVisibleForgetButtonBinding = new Binding("Model.IsForgotPasswordVisible");
        private static readonly BindingBase OpenForgetPasswordPageCommandBinding = new Binding("OpenForgetPasswordPageCommand");
        private static readonly BindingBase IsVisibleJoinButtonBinding = new Binding("Model.IsJoinUsVisible");
        private static readonly BindingBase OpenJoinUsPageCommandBinding = new Binding("OpenJoinUsPageCommand");
        /// <summary>
        /// This and the next field read the same Model.IsIndicatorVisible source, so any targets
        /// they are applied to change together.
        /// </summary>
        private static readonly BindingBase IsEnabledIndicatorBinding = new Binding("Model.IsIndicatorVisible");
        private static readonly BindingBase IsVisibleIndicatorBinding = new Binding("Model.IsIndicatorVisible");
        /// <summary>
        /// Despite the field name, this resolves the GoToSystemPageCommand property.
        /// </summary>
        private static readonly BindingBase TapCommandBinding = new Binding("GoToSystemPageCommand");
    }
}
