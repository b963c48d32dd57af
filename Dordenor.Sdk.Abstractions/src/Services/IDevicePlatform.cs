/*
 * Exposes a string codename for the current platform.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IDevicePlatform
    {
        string PlatformCodename { get; }
    }
}
