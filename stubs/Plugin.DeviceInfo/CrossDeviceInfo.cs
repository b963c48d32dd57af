// Stand-in for Xam.Plugin.DeviceInfo (Plugin.DeviceInfo.CrossDeviceInfo, Abstractions): the device
// the app runs on here, a phone (the host).
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Idiom
    {
        Phone,
        Desktop,
    }

    public interface IDeviceInfo
    {
        Idiom Idiom { get; }
    }
}

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new HostDeviceInfo();
    }

    internal sealed class HostDeviceInfo : IDeviceInfo
    {
        public Idiom Idiom => Idiom.Phone;
    }
}
