/*
 * Fetches the device platform from the server and returns a bool.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;

    public interface IDevicePlatformUpdater
    {
        Task<bool> GetPlatformFromServer();
    }
}
