using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The account-deletion page's texts.
    /// </summary>
    public class DeleteAccountModel : BaseModel
    {
        public string DeleteAccountDescription { get; set; }

        public string DeleteButtonText { get; set; }
    }
}
