/*
 * Reports the DRM security level and the names of the available DRM engines.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IDroidDrmDeviceInfo
    {
        string WidevineSecurityLevel { get; }

        string[] DrmEngines { get; }
    }
}
