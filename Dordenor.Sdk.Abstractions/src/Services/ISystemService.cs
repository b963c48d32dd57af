/*
 * Closes the application through one parameterless call.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ISystemService
    {
        void CloseApp();
    }
}
