/*
 * Process-wide static holder of the current platform and idiom, written only through
 * SetConfiguration. StartupModule.Load reads it. Before SetConfiguration runs, both hold their
 * zero defaults: Android and Phone.
 */
using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Modules.Mobile.Infrastructure
{
    public static class DeviceConfiguration
    {
        #region Properties
            public static DevicePlatform DevicePlatform { get; private set; }

            public static DeviceIdiom DeviceIdiom { get; private set; }
        #endregion
        #region Methods
            public static void SetConfiguration(DevicePlatform devicePlatform, DeviceIdiom deviceIdiom)
            {
                DevicePlatform = devicePlatform;
                DeviceIdiom = deviceIdiom;
            }
        #endregion
    }
}
