using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// A handler of an event a web page raises in the app's web view (e.g. "onPaymentConfirmed");
    /// the event's argument is not used by these handlers.
    /// </summary>
    public abstract class WebViewEventHandler : IWebViewEventHandler
    {
        public abstract void HandleEvent();

        public void HandleEvent(object args) => HandleEvent();
    }
}
