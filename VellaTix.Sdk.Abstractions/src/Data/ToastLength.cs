/*
 * How long a toast shows: short (0) or long (1).
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum ToastLength
    {
        Short,
        Long
    }
}
