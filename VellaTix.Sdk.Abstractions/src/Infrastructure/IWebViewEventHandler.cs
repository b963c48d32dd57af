/*
 * Web view event handlers. The generic form adds a typed HandleEvent, so its implementers must
 * supply both overloads.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IWebViewEventHandler
    {
        public void HandleEvent(object args);
    }

    public interface IWebViewEventHandler<TArgs> : IWebViewEventHandler
    {
        public void HandleEvent(TArgs args);
    }
}
