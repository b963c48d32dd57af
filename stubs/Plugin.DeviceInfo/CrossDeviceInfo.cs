// Stand-in for Xam.Plugin.DeviceInfo (Plugin.DeviceInfo.CrossDeviceInfo, Abstractions): the device
// the app runs on here, an Android phone (the host). The id is made once per run.
using System;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Idiom
    {
        Unknown,
        Phone,
        Tablet,
        Desktop,
        Watch,
    }

    public enum Platform
    {
        Unknown,
        iOS,
        Android,
    }

    public interface IDeviceInfo
    {
        string Id { get; }
        string Model { get; }
        Platform Platform { get; }
        string Version { get; }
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
        public string Id { get; } = Guid.NewGuid().ToString("N").Substring(0, 16);
        public string Model => "Host";
        public Platform Platform => Platform.Android;
        public string Version => "11";
        public Idiom Idiom => Idiom.Phone;
    }
}
