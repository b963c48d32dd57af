using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IGeolocationService
    {
        /// <summary>
        /// Gets location based on even geolocation service or fallback on basic
        /// </summary>
        /// <param name="timeout">User-specified max timeout, when event provider will return geo data</param>
        /// <returns>Returns user's location</returns>
        Task<Location> GetLocationAsync(TimeSpan? timeout = null);
    }
}
