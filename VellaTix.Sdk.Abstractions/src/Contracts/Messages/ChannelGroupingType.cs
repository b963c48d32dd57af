/*
 * Selects whether channels are grouped: not at all (0) or by category (1).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ChannelGroupingType
    {
        None = 0,
        Category = 1,
    }
}
