/*
 * Result of a password change; it adds nothing to ServiceResponse.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ChangePasswordResponse : ServiceResponse
    {
    }
}
