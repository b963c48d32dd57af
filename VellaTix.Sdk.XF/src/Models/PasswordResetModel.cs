using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The e-mail a password reset is asked for.
    /// </summary>
    public class PasswordResetModel : BaseModel
    {
        public string Email { get; set; }

        public bool IsSendMessageButtonEnabled { get; set; }
    }
}
