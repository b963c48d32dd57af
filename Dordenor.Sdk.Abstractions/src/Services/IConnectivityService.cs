/*
 * Reports whether the network is connected and which Xamarin.Essentials NetworkAccess level is
 * desired.
 */
using Xamarin.Essentials;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IConnectivityService
    {
        bool IsNetworkConnected { get; }
        NetworkAccess DesiredNetworkAccess { get; }
    }
}
