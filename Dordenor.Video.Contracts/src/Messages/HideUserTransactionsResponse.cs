/*
 * Response type that adds no members to the base ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class HideUserTransactionsResponse : ServiceResponse
    {
    }
}
