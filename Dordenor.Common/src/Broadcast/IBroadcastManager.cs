namespace Dordenor.Common.Broadcast
{
    /// <summary>
    /// Sends events to registered handler types.
    /// </summary>
    public interface IBroadcastManager
    {
        /// <summary>
        /// Sends the specified message type to to all listeners.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="eventData">The event data.</param>
        /// <param name="sendToMe">If true, and non-persistent listener, will receive the Send broadcast.</param>
        /// <returns>
        /// True if the message sent successfully otherwise false.
        /// </returns>
        bool Send(string eventType, string eventData, bool sendToMe = true);

        /// <summary>
        /// Registers a new handler for a specified message type.
        /// </summary>
        /// <typeparam name="T">The type of handler to register.</typeparam>
        /// <param name="eventType">The event type to register.</param>
        void RegisterHandler<T>(string eventType)
            where T : IBroadcastHandler;

        /// <summary>
        /// Registers a new handler for a specified message type including self.
        /// </summary>
        /// <typeparam name="T">The type of handler to register.</typeparam>
        /// <param name="eventType">The event type to register.</param>
        void RegisterHandlerIncludingSelf<T>(string eventType)
            where T : IBroadcastHandler;
    }
}
