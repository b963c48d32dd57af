// Stand-in for Xamarin.Essentials.DeviceInfo (with DevicePlatform, DeviceIdiom, DeviceType): the
// device is the Android host; its idiom follows the one set for Xamarin.Forms (Device.Idiom).
using System;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        /// <summary>
        /// Always Android in this stub, whereas Xamarin.Essentials reports the platform the app is
        /// actually running on.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => Device.Idiom == TargetIdiom.Tablet ? DeviceIdiom.Tablet : DeviceIdiom.Phone;

        public static DeviceType DeviceType => DeviceType.Virtual;

        /// <summary>
        /// Fixed at 11.0 here, as Model, Manufacturer and DeviceType below are fixed too;
        /// Xamarin.Essentials reads all of these from the running device.
        /// </summary>
        public static Version Version { get; } = new Version(11, 0);

        public static string VersionString => Version.ToString();

        public static string Model => "Host";

        public static string Manufacturer => "Stand-in";

        public static string Name => Environment.MachineName;
    }

    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual,
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string name;

        private DeviceIdiom(string name) => this.name = name;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => string.Equals(name, other.name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }
}
