using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The registration page: e-mail and password typed, the password rules, the agreements to
    /// accept, the social sign-up buttons and the busy/enabled state.
    /// </summary>
    public class RegisterModel : BaseModel
    {
        public string Email { get; set; }

        public string Password { get; set; }

        public string PasswordRequirementsInfo { get; set; }

        public ThreadSafeObservableCollection<AgreementModel> AgreementsList { get; set; }

        public bool IsAgreementsDescriptionVisible { get; set; }

        public bool IsIndicatorVisible { get; set; }

        public bool IsRegisterButtonEnabled { get; set; }

        public AppleLoginModel AppleLoginModel { get; set; } = new AppleLoginModel();

        public GoogleLoginModel GoogleLoginModel { get; set; } = new GoogleLoginModel();

        public FacebookLoginModel FacebookLoginModel { get; set; } = new FacebookLoginModel();
    }
}
