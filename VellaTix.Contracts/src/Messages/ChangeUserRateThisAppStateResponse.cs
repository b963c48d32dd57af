/*
 * Reply to a rate-this-app state change; it declares no members beyond ServiceResponse.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class ChangeUserRateThisAppStateResponse : ServiceResponse
    {
    }
}
