using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The account-deletion confirmation: the credentials typed (or a social sign-in) that
    /// confirm the deletion.
    /// </summary>
    public class DeleteAccountConfirmationModel : BaseModel
    {
        public string Login { get; set; }

        public string Password { get; set; }

        /// <summary>Both the login and the password are typed.</summary>
        public bool IsCheckButtonEnabled => !string.IsNullOrWhiteSpace(Login) && !string.IsNullOrWhiteSpace(Password);

        public AppleLoginModel AppleLoginModel { get; set; } = new AppleLoginModel();

        public GoogleLoginModel GoogleLoginModel { get; set; } = new GoogleLoginModel();

        public FacebookLoginModel FacebookLoginModel { get; set; } = new FacebookLoginModel();
    }
}
