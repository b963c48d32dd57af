/*
 * Carries only the common service response fields and adds no members.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeleteAccountResponse : ServiceResponse
    {
    }
}
