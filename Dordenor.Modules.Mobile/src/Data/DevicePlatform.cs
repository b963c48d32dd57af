/*
 * Lists the operating platforms, with Unknown as a fallback.
 */
namespace Dordenor.Modules.Mobile.Data
{
    public enum DevicePlatform
    {
        Android,
        iOS,
        tvOS,
        Tizen,
        UWP,
        watchOS,
        Unknown
    }
}
