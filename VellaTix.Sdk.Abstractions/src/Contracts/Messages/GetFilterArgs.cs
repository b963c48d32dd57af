/*
 * Adds no members to FilterTilesV2Args and inherits all of them as a separate request type.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetFilterArgs : FilterTilesV2Args
    {
    }
}
