using VellaTix.Contracts.Messages;

namespace VellaTix.Contracts
{
    /// <summary>
    /// Service for app bootstrap, that contains all information the application needs before all service calls
    /// </summary>
    public interface IBootstrapService
    {
        /// <summary>
        /// Bootstrap Dordenor Go application
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with bootstrap configurations for given device</returns>
        BootstrapResponse Bootstrap(BootstrapArgs args);

        /// <summary>
        /// Bootstrap different Dordenor Go application types
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with bootstrap configurations for given device</returns>
        TResult Bootstrap<TResult>(BootstrapArgs args)
            where TResult : BootstrapResponse, new();

        /// <summary>
        /// Bootstrap device after DeviceLogin process.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with bootstrap configurations for given device</returns>
        DeviceBootstrapResponse DeviceBootstrap(DeviceBootstrapArgs args);

        /// <summary>
        /// Bootstrap device after DeviceLogin process.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with bootstrap configurations for given device</returns>
        TResult DeviceBootstrap<TResult>(DeviceBootstrapArgs args)
            where TResult : DeviceBootstrapResponse, new();

        /// <summary>
        /// Bootstrap request for Android
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with bootstrap configurations for given device</returns>
        SystemBootstrapResponse SystemBootstrap(SystemBootstrapArgs args);

        /// <summary>
        /// Bootstrap request for Android
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with bootstrap configurations for given device</returns>
        TResult SystemBootstrap<TResult>(SystemBootstrapArgs args)
            where TResult : SystemBootstrapResponse, new();

        /// <summary>
        /// Return server time in UTC format.
        /// </summary>
        /// <returns>Server time</returns>
        GetServerTimeResponse GetServerTime();
    }
}
