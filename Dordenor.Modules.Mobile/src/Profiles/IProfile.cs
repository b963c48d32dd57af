/*
 * Types exposing a Configure method, registered by StartupModule under this interface.
 */
namespace Dordenor.Modules.Mobile.Profiles
{
    public interface IProfile
    {
        void Configure();
    }
}
