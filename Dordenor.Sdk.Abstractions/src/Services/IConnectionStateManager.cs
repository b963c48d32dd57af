using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Abstractions.Services
{
    /// <summary>
    /// Tracks internet access and controls when the no-network alert is shown.
    /// </summary>
    public interface IConnectionStateManager
    {
        /// <summary>
        /// Must run before the state and the observable are relied on.
        /// </summary>
        Task InitializeAsync();
        bool IsConnectedToInternet { get; }
        Task CheckInternetConnectionAsync();
        Task CheckNetworkAlertVisibilityAsync();
        /// <summary>
        /// Sets the spacing, in seconds, between no-network alerts.
        /// </summary>
        double ShowAlertIntervalSeconds { get; set; }

        /// <summary>
        /// Observable for checking connectivity changes. Please remember to unsubscribe on Dispose!
        /// </summary>
        IObservable<NetworkAccess> WhenConnectivityChanged { get; }

        /// <summary>
        /// Allow the possibility to get desired network access. For app work full WiFi connection for now
        /// </summary>
        NetworkAccess DesiredNetworkAccess { get; }
    }
}
