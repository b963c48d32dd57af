/*
 * Reply to a password change; it adds no members to ServiceResponse.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class ChangePasswordResponse : ServiceResponse
    {

    }
}
