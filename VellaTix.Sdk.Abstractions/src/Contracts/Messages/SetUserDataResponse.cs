/*
 * Adds a ConfirmationRequired flag to the ServiceResponse outcome of a user data update.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SetUserDataResponse : ServiceResponse
    {
        public bool ConfirmationRequired { get; set; }
    }
}
