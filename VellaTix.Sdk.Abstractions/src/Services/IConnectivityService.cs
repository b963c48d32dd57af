/*
 * Reports whether the network is connected, the desired NetworkAccess level and the current
 * connection profiles.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using Xamarin.Essentials;

    public interface IConnectivityService
    {
        bool IsNetworkConnected { get; }
        NetworkAccess DesiredNetworkAccess { get; }
        IEnumerable<ConnectionProfile> GetConnectionProfiles();
    }
}
