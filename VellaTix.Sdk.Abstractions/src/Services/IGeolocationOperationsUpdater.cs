/*
 * Starts and stops data updates and refreshes geolocalization operations asynchronously.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;

    public interface IGeolocationOperationsUpdater
    {
        void StartUpdateData();
        void StopUpdateData();

        Task UpdateGeolocalizationOperationsAsync();
    }
}
