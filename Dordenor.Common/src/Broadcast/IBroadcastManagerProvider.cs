namespace Dordenor.Common.Broadcast
{
    /// <summary>
    /// Implementations return a manager that is ready to send.
    /// </summary>
    public interface IBroadcastManagerProvider
    {
        /// <summary>
        /// Gets a fully initialized BroadcastManager.
        /// </summary>
        /// <returns>
        /// An initialized BroadcastManager.
        /// </returns>
        IBroadcastManager GetBroadcastManagerInstance();
    }
}
