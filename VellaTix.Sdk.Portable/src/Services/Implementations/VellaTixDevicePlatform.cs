using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The platform codename the VellaTix API calls send: the one the platform part reports through
    /// its (Dordenor) device platform, e.g. "android".
    /// </summary>
    public class VellaTixDevicePlatform : IDevicePlatform
    {
        public VellaTixDevicePlatform(Dordenor.Sdk.Abstractions.Services.IDevicePlatform platform)
        {
            PlatformCodename = platform.PlatformCodename;
        }

        public string PlatformCodename { get; set; }
    }
}
