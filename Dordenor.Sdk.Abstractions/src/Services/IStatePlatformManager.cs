/*
 * Receives app sleep and resume lifecycle notifications.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IStatePlatformManager
    {
        void OnSleep();

        void OnResume();
    }
}
