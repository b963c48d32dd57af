/*
 * Holds a settable platform codename string for the device.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IDevicePlatform
    {
        string PlatformCodename { get; set; }
    }
}
