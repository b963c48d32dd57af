/*
 * Outcome of a version check, numbered from 1: Ok 1, Info 2, ForceUpdate 3.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum CheckVersionResponseAction
    {
        Ok = 1,
        Info,
        ForceUpdate,
    }
}
