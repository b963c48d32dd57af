/*
 * Kind of free access: None 0, Free 1, AVOD 2.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum FreeAccessType
    {
        None = 0,
        Free,
        AVOD
    }
}
