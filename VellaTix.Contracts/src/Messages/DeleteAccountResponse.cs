/*
 * Reply to an account deletion; it declares no members beyond ServiceResponse.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class DeleteAccountResponse : ServiceResponse
    {
    }
}
