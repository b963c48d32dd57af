// Stand-in for Xamarin.Essentials.Connectivity (NetworkAccess, ConnectionProfile, the change
// event): this machine has internet; the network never changes during the run.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    /// <summary>Ordered: callers compare with &gt;=.</summary>
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet,
    }

    public enum ConnectionProfile
    {
        Unknown,
        Cellular,
        WiFi,
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
