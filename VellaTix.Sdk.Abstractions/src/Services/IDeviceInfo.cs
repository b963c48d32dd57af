/*
 * Exposes device identity, model, manufacturer, OS version, platform, idiom and device type
 * through Xamarin.Essentials types, plus Android-only data.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using Xamarin.Essentials;
    using DeviceType = Xamarin.Essentials.DeviceType;

    public interface IDeviceInfo
    {
        string Id { get; }
        string Model { get; }
        string Manufacturer { get; }
        string DeviceName { get; }
        Version Version { get; }
        DevicePlatform Platform { get; }
        DeviceIdiom Idiom { get; }
        DeviceType DeviceType { get; }

        void Initialize();

        #region Android
        /// <summary>
        /// The Android region groups root status, battery level, architecture and memory sizes as
        /// longs.
        /// </summary>
        bool IsRooted { get; }
        int BatteryLevel { get; }
        string Architecture { get; }
        long MemorySize { get; }
        long FreeMemory { get; }
        long UsableMemory { get; }
        #endregion
    }
}
