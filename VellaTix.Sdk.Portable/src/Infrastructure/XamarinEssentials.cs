using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Device facts from Xamarin.Essentials the SDK reads.
    /// </summary>
    public static class XamarinEssentials
    {
        public static DeviceIdiom DeviceInfoIdiom => DeviceInfo.Idiom;
    }
}
