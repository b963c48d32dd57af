/*
 * Version check outcome numbered from 1: Ok, Info, ForceUpdate.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum CheckVersionAction
    {
        Ok = 1,
        Info,
        ForceUpdate,
    }
}
