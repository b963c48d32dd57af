/*
 * Standard sender-plus-args event delegate that carries TouchActionEventArgs.
 */
namespace VellaTix.Sdk.XF.Infrastructure
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
