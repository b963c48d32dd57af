/*
 * Outcome of setting one agreement; it adds nothing to ServiceResponse.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SetUserAgreementResponse : ServiceResponse
    {
    }
}
