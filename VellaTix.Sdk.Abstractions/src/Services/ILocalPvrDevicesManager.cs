/*
 * Gets local PVR devices asynchronously as a list of DeviceResult, with a forceReload flag and a
 * separate clear call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ILocalPvrDevicesManager
    {
        Task<IList<DeviceResult>> GetLocalPvrDevicesAsync(bool forceReload);
        void ClearLocalPvrDevices();
    }
}
