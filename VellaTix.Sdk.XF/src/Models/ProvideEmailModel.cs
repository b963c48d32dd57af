using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The e-mail page of a sign-in whose account has no e-mail address (ProvideEmailPage).
    /// </summary>
    public class ProvideEmailModel : BaseModel
    {
        public string Email { get; set; }

        public string EmailConfirmationLabel { get; set; }

        public bool IsSubmitButtonEnabled { get; set; }

        public bool IsIndicatorVisible { get; set; }
    }
}
