using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The PIN change page: the current and the new PIN typed, whether the new one is valid
    /// (digits only, ValidPinLength long) and the validation message.
    /// </summary>
    public class PinChangeModel : BaseModel
    {
        public string OldPin { get; set; }

        public string NewPin { get; set; }

        public int ValidPinLength { get; set; } = 4;

        public bool IsNewPinValid { get; set; }

        public bool IsNewPinVisible { get; set; }

        public bool IsLocalAccount { get; set; }

        public string ValidationMessage { get; set; }
    }
}
