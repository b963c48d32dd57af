/*
 * Touch phases, from entering through press, move and release to exit or cancel.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }
}
