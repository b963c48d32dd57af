/*
 * Gets a Xamarin.Essentials location with an optional, nullable timeout.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Essentials;

    public interface IGeolocationService
    {
        Task<Location> GetLocationAsync(TimeSpan? timeout = null);
    }
}
