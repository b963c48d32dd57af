/*
 * Lifecycle state of an object: created (0) or destroyed (1).
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum ObjectState
    {
        Created,
        Destroyed
    }
}
