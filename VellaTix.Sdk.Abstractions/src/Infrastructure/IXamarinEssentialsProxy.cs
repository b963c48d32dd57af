/*
 * Exposes Xamarin.Essentials values (cache directory, preference reads, network access, device
 * idiom and platform) behind an interface, so callers need not use the static APIs.
 */
using Xamarin.Essentials;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IXamarinEssentialsProxy
    {
        string FileSystemCacheDirectory { get; }
        string PreferencesGet(string key, string defaultValue);
        NetworkAccess ConnectivityNetworkAccess { get; }
        DeviceIdiom DeviceInfoIdiom { get; }
        DevicePlatform DeviceInfoPlatform { get; }
    }
}
