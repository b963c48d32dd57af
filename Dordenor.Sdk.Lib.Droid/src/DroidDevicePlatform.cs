/*
 * Reports the fixed codename "android" as this platform's identifier.
 */
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidDevicePlatform : IDevicePlatform
    {
        public string PlatformCodename => "android";
    }
}
