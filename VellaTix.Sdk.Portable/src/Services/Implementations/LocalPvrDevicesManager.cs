using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The user's local PVR devices, loaded from the PVR service once and kept until cleared
    /// (the user manager clears them when the user changes).
    /// </summary>
    public class LocalPvrDevicesManager : ILocalPvrDevicesManager
    {
        private readonly IPvrApiService pvrApiService;
        private readonly ITokenManager tokenManager;
        private readonly IDevicePlatform devicePlatform;
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private IList<DeviceResult> devices;

        public LocalPvrDevicesManager(IPvrApiService pvrApiService, ITokenManager tokenManager, IDevicePlatform devicePlatform)
        {
            this.pvrApiService = pvrApiService;
            this.tokenManager = tokenManager;
            this.devicePlatform = devicePlatform;
        }

        /// <summary>
        /// A failed call leaves the list unloaded (the next call tries again) and returns an empty list.
        /// </summary>
        public async Task<IList<DeviceResult>> GetLocalPvrDevicesAsync(bool forceReload)
        {
            await semaphore.WaitAsync();
            try
            {
                if (devices == null || forceReload)
                {
                    var response = await pvrApiService.GetLocalPvrDevicesAsync(new GetLocalPvrDevicesArgs
                    {
                        Token = tokenManager.Token,
                        PlatformCodename = devicePlatform.PlatformCodename
                    });

                    var result = response?.ApiResponse;
                    devices = result != null && result.Result != null && result.Result.Success ? result.Devices : null;
                }

                return devices ?? new List<DeviceResult>();
            }
            finally
            {
                semaphore.Release();
            }
        }

        public void ClearLocalPvrDevices()
        {
            devices = null;
        }
    }
}
