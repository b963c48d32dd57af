// Stand-in for Xam.Plugin.Connectivity (Plugin.Connectivity.CrossConnectivity, Abstractions):
// this machine's network, seen as one connected Wi-Fi link.
using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public enum ConnectionType
    {
        Cellular,
        WiFi,
    }

    public interface IConnectivity
    {
        bool IsConnected { get; }

        IEnumerable<ConnectionType> ConnectionTypes { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new HostConnectivity();
    }

    internal sealed class HostConnectivity : IConnectivity
    {
        /// <summary>
        /// Never turns false here, whereas the plugin follows the device's actual network state.
        /// </summary>
        public bool IsConnected => true;

        public IEnumerable<ConnectionType> ConnectionTypes => new[] { ConnectionType.WiFi };
    }
}
