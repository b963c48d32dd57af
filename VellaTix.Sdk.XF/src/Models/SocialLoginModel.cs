using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A social sign-in button's state on the login, register and account-deletion pages:
    /// whether its section is shown and the button enabled (set from the app's settings by
    /// ISocialConfigurationManager).
    /// </summary>
    public class SocialLoginModel : BaseModel
    {
        public bool IsSectionVisible { get; set; }

        public bool IsButtonEnabled { get; set; } = true;
    }
}
