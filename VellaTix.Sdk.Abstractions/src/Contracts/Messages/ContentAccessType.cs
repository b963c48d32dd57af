/*
 * Chooses between separated (0) and merged (1) limits.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ContentAccessType
    {
        SeparatedLimit = 0,
        MergedLimit = 1
    }
}
