/*
 * Reads connectivity from Xamarin.Essentials; the network counts as connected when the current
 * NetworkAccess enum value is at or above the desired Internet level.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class ConnectivityService : IConnectivityService, VellaTix.Sdk.Abstractions.Services.IConnectivityService
	{
		public bool IsNetworkConnected => Connectivity.NetworkAccess >= DesiredNetworkAccess;
		public NetworkAccess DesiredNetworkAccess { get; } = NetworkAccess.Internet;

		public IEnumerable<ConnectionProfile> GetConnectionProfiles() => Connectivity.ConnectionProfiles;
	}
}
