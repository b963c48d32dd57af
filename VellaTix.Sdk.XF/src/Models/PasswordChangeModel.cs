using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The password change page: the current and new password typed (each can be shown), the
    /// password rules and whether the new password meets them.
    /// </summary>
    public class PasswordChangeModel : BaseModel
    {
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public bool IsOldPasswordVisible { get; set; }

        public bool IsNewPasswordVisible { get; set; }

        public bool IsNewPasswordValid { get; set; }

        public bool IsLocalAccount { get; set; }

        public string PasswordChangeDescription { get; set; }

        public string ValidationMessage { get; set; }
    }
}
