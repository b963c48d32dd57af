/*
 * Result of changing the rate-this-app state; it adds nothing to ServiceResponse.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ChangeUserRateThisAppStateResponse : ServiceResponse
    {
    }
}
