/*
 * Adds a flag reporting whether the supplied PIN was accepted.
 */
using Dordenor.Common;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class ValidateUserPinCodeResponse : ServiceResponse
    {
        public bool IsCorrectedPinCode { get; set; }
    }
}
