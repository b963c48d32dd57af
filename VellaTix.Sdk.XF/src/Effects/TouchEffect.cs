/*
 * Touch effect, routed by its id, whose OnTouchAction re-raises a touch as the TouchAction event
 * with the given sender and arguments; it does nothing when there are no subscribers.
 */
using VellaTix.Sdk.XF.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Effects
{
    public class TouchEffect : RoutingEffect
    {
        public event TouchActionEventHandler TouchAction;

        public TouchEffect() : base("VellaTix.Sdk.XF.TouchEffect")
        {
        }

        public void OnTouchAction(object sender, TouchActionEventArgs args)
        {
            TouchAction?.Invoke(sender, args);
        }
    }
}
