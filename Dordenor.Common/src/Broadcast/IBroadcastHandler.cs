namespace Dordenor.Common.Broadcast
{
    /// <summary>
    /// Common interface for classes that can be registered as message handlers.
    /// </summary>
    public interface IBroadcastHandler
    {
        /// <summary>
        /// Handles incoming messages.
        /// </summary>
        /// <param name="eventType">
        /// The type of event.
        /// </param>
        /// <param name="eventData">
        /// The data accompanying the event.
        /// </param>
        /// <param name="timestamp">
        /// The timestamp of the event.
        /// </param>
        /// <returns>
        /// True if the event handled successfully otherwise false.
        /// </returns>
        bool Handle(string eventType, string eventData, string timestamp);
    }
}
