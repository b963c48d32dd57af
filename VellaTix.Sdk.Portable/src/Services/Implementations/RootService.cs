/*
 * Decides once, at construction, whether the app may run on this device: a rooted or jailbroken
 * device passes only if the platform's matching boolean setting allows it.
 */
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RootService : IRootService
    {
        public RootService(ISettingsManager settingsManager, IDeviceInfo extendedDeviceInfo)
        {
            // Only Android and iOS choose a settings key; on other platforms the key stays empty.
            string rootedDevicesConfig = string.Empty;
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                rootedDevicesConfig = "Belberel.Player.Mobile.Config.AllowRootedDevices";
            }
            else if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                rootedDevicesConfig = "Belberel.Player.Mobile.Config.AllowJailbreakDevices";
            }
            AreRootedDevicesAllowed = settingsManager.GetSetting<bool>(rootedDevicesConfig);
            // A device that is not rooted is always allowed, whatever the setting says.
            IsDeviceAllowed = !extendedDeviceInfo.IsRooted || AreRootedDevicesAllowed;
        }

        public bool AreRootedDevicesAllowed { get; }
        public bool IsDeviceAllowed { get; }
    }
}
