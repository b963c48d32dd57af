/*
 * Reply to a user confirmation; it declares no members beyond ServiceResponse.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class ConfirmUserResponse : ServiceResponse
    {
    }
}
