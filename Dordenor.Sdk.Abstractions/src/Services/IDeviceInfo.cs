/*
 * Exposes device identity, OS version, platform, idiom, device type, root status, battery level,
 * architecture and memory figures, using Xamarin.Essentials types for platform, idiom and device
 * type.
 */
using System;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Abstractions.Services
{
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

        /// <summary>
        /// Initialize is the only method here; every other member is a read-only property.
        /// </summary>
        void Initialize();

        bool IsRooted { get; }

        int BatteryLevel { get; }

        string Architecture { get; }

        long MemorySize { get; }

        long FreeMemory { get; }

        long UsableMemory { get; }

        bool IsIos10OrAbove { get; }
    }
}
