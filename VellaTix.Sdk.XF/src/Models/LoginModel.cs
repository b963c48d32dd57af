/*
 * Holds the login page's state: the credentials and custom field the user types, plus flags saying
 * which controls show. By default the password and forgot-password controls are visible, the
 * custom field is hidden, and the custom field uses the default keyboard.
 */
using VellaTix.Sdk.Abstractions.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// What the login page shows and what the user typed into it.
    /// </summary>
    public class LoginModel : BaseModel
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public string CustomField { get; set; }

        public Keyboard KeyboardCustomField { get; set; } = Keyboard.Default;

        public bool IsPasswordVisible { get; set; } = true;

        public bool IsCustomFieldVisible { get; set; }

        public bool IsLoginButtonEnabled { get; set; }

        public bool IsForgotPasswordVisible { get; set; } = true;

        public bool IsJoinUsVisible { get; set; }

        public bool IsIndicatorVisible { get; set; }
    }
}
