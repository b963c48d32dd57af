/*
 * Tracks internet connectivity: an initialization step, connection and alert-visibility checks, a
 * settable alert interval in seconds, and an observable of Xamarin.Essentials NetworkAccess
 * changes.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Threading.Tasks;
    using VellaTix.Sdk.Abstractions.Models;
    using Xamarin.Essentials;

    public interface IConnectionStateManager
    {
        bool IsConnectedToInternet { get; }
        double ShowAlertIntervalSeconds { get; set; }

        Task InitializeAsync();

        Task CheckInternetConnectionAsync();

        Task CheckNetworkAlertVisibilityAsync();

        IObservable<NetworkAccess> WhenConnectivityChanged { get; }

        NetworkAccess DesiredNetworkAccess { get; }
    }
}
