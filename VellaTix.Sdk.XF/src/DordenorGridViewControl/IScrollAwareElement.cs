/*
 * Element that exposes start, stop and progress scroll events. Each event has a public Raise
 * method, so code outside the element can fire it.
 */
namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public interface IScrollAwareElement
    {
        event System.EventHandler OnStartScroll;
        event System.EventHandler OnStopScroll;
        event System.EventHandler<IGVScrollEventArgs> OnScroll;
        void RaiseOnScroll(IGVScrollEventArgs scrollEventArgs);
        void RaiseOnStartScroll();
        void RaiseOnStopScroll();
    }
}
