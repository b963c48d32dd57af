using DeviceDataModel = VellaTix.Sdk.Abstractions.DataModels.DeviceDataModel;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using VellaTix.Sdk.Abstractions.Models;

    /// <summary>
    /// Interface for operations with device restriction feature that is typically enabled on Dordenor backend.
    /// This feature restricts number of total devices as well as limits number of new devices registered per time interval.
    /// </summary>
    public interface IDevicesService
    {
        /// <summary>
        /// Current device ID that identifies device on Dordenor backend
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// Number of devices registered for current user
        /// </summary>
        int DevicesCount { get; }

        /// <summary>
        /// Get list of devices registered to current user from Dordenor backend
        /// </summary>
        Task<IEnumerable<DeviceDataModel>> GetDevicesAsync();

        /// <summary>
        /// Gets the devices registered for current account as presentable string
        /// </summary>
        string GetDevicesInfoDescription();

        /// <summary>
        /// Request settings regarding device restrictions from Dordenor backend
        /// </summary>
        void GetSettingsForDevicesLimits();

        /// <summary>
        /// Limits of how many devices can current user register on Dordenor backend
        /// </summary>
        int MaxUserDeviceCount { get; set; }

        /// <summary>
        /// Limits of how many new devices can current user register per time interval on Dordenor backend
        /// </summary>
        int MaxNewDevicesInTimeWindowCount { get; set; }

        /// <summary>
        /// Defines time interval (in seconds) to check and limit number of new devices registered on Dordenor backend
        /// </summary>
        int MaxNewDevicesInTimeWindowSeconds { get; set; }

        /// <summary>
        /// Register device to Dordenor backend under current user account
        /// </summary>
        Task<bool> RegisterDeviceAsync();

        /// <summary>
        /// Replace device on Dordenor backend with another one
        /// </summary>
        /// <param name="deviceToReplaceKey">Key of device to replace</param>
        Task<bool> ReplaceDeviceAsync(string deviceToReplaceKey);

        /// <summary>
        /// Remove device from Dordenor backend
        /// </summary>
        /// <param name="deviceKey">Key of device to remove</param>
        Task<bool> RemoveDeviceAsync(string deviceKey);
    }
}
