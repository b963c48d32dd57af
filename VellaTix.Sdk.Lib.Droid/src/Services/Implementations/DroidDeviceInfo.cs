/*
 * Gathers Android device facts for the SDK. Initialize copies the Xamarin.Essentials device fields
 * into properties, creates or reuses a stored identifier, and sets IsRooted from a file-path scan
 * and the build tags. Battery, memory and architecture are read fresh on every access. The DRM
 * security level and engine list are fetched lazily and cached in private fields. Initialize must
 * run before the identity properties are read, since until then they hold default values.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Drm;
using Android.Media;
using Android.OS;
using Java.Lang;
using Xamarin.Essentials;
using Exception = System.Exception;
using File = System.IO.File;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    using Abstractions.Services;
    using Java.Util;

    public class DroidDeviceInfo : IDeviceInfo, IDroidDrmDeviceInfo
    {
        /// <summary>
        /// These are the two halves of the DRM scheme UUID passed to MediaDrm. The unsigned
        /// literals are cast to long because the Java UUID constructor takes signed 64-bit values,
        /// and the cast keeps the bit pattern unchanged.
        /// </summary>
        private static ulong mostSigBits = 0xEDEF8BA979D64ACE;
        private static ulong leastSigBits = 0xA3C827DCD51D21ED;
        private readonly UUID uuid = new UUID((long)mostSigBits, (long)leastSigBits);
        /// <summary>
        /// A null or blank value means the level has not been fetched, so WidevineSecurityLevel
        /// keeps retrying on later reads until it gets one.
        /// </summary>
        private string widevineSecurityLevel;
        private string[] drmEngines;
        
        public void Initialize()
        {
            DeviceName = Xamarin.Essentials.DeviceInfo.Name;
            Manufacturer = Xamarin.Essentials.DeviceInfo.Manufacturer;
            DeviceType = Xamarin.Essentials.DeviceInfo.DeviceType;
            Id = GetDeviceId();
            // Prefixes the Android build manufacturer, so "Google" and "Pixel 7" give "Google
            // Pixel 7".
            Model = Build.Manufacturer + " " + Xamarin.Essentials.DeviceInfo.Model;
            Platform = Xamarin.Essentials.DeviceInfo.Platform;
            Idiom = Xamarin.Essentials.DeviceInfo.Idiom;
            Version = Xamarin.Essentials.DeviceInfo.Version;
            // Short-circuit || runs the tag check only when no root path was found.
            IsRooted = CheckRootAccessPath() || CheckRootTestKeys();
        }

        /// <inheritdoc />
        public string DeviceName { get; private set; }
        /// <inheritdoc />
        public string Manufacturer { get; private set; }
        /// <inheritdoc />
        public DeviceType DeviceType { get; private set; }
        /// <inheritdoc />
        public virtual bool IsRooted { get; private set; }
        /// <inheritdoc />
        public string Model { get; private set; }
        /// <inheritdoc />
        public string Id { get; private set; }
        /// <inheritdoc />
        public DevicePlatform Platform { get; private set; }
        /// <inheritdoc />
        public DeviceIdiom Idiom { get; private set; }
        /// <inheritdoc />
        public Version Version { get; private set; }
        /// <inheritdoc />
        public int BatteryLevel
        {
            get
            {
                // Stays -1 when the battery broadcast can't be read or any step throws.
                var batteryLevel = -1;

                try
                {
                    // Registering a null receiver for ActionBatteryChanged returns the last sticky
                    // battery intent without subscribing to further updates.
                    using (var ifilter = new IntentFilter(Intent.ActionBatteryChanged))
                    using (var batteryStatus = Application.Context.RegisterReceiver(null, ifilter))
                    {
                        var level = batteryStatus.GetIntExtra(BatteryManager.ExtraLevel, -1);
                        var scale = batteryStatus.GetIntExtra(BatteryManager.ExtraScale, -1);
                        // Turns level into a floored 0–100 percentage, so level 37 on scale 50
                        // gives 3700 / 50 = 74. The 100D keeps the division in floating point.
                        batteryLevel = (int)System.Math.Floor(level * 100D / scale);
                    }
                }
                catch
                {
                    // ignored
                }

                return batteryLevel;
            }
        }

        /// <inheritdoc />
        public string Architecture => JavaSystem.GetProperty("os.arch");

        private static Android.App.ActivityManager.MemoryInfo MemoryInfo
        {
            get
            {
                Android.App.ActivityManager.MemoryInfo mi = null;
                // Depends on a current activity. When the service is not an ActivityManager, null
                // is returned and MemorySize and FreeMemory fall back to 0.
                var activityManager = Xamarin.Essentials.Platform.CurrentActivity.GetSystemService(Context.ActivityService) as ActivityManager;
                if (activityManager != null)
                {
                    mi = new Android.App.ActivityManager.MemoryInfo();
                    activityManager.GetMemoryInfo(mi);
                }

                return mi;
            }
        }
        
        /// <inheritdoc />
        public long MemorySize => MemoryInfo?.TotalMem ?? 0;
        
        /// <inheritdoc />
        public long FreeMemory => MemoryInfo?.AvailMem ?? 0;

        /// <inheritdoc />
        public long UsableMemory => Runtime.GetRuntime().TotalMemory();
        
        /// <inheritdoc />
        public string WidevineSecurityLevel
        {
            get
            {
                // Queries only on API 18 or later. Errors are swallowed and leave the field unset,
                // so the next read tries again.
                if (string.IsNullOrWhiteSpace(widevineSecurityLevel) &&
                    (int)Build.VERSION.SdkInt >= 18)
                {
                    try
                    {
                        // The MediaDrm instance is disposed as soon as the property string has
                        // been read.
                        using (var mediaDrm = new MediaDrm(uuid))
                            widevineSecurityLevel = mediaDrm.GetPropertyString("securityLevel");
                    }
                    catch (Exception)
                    {
                    }
                }

                return widevineSecurityLevel;
            }
        }
        
        /// <inheritdoc />
        public string[] DrmEngines
        {
            get
            {
                // The list is queried once per instance, and any non-null result, even an empty
                // array, is kept for later reads.
                if (drmEngines == null)
                {
                    using (DrmManagerClient drmManagerClient = new DrmManagerClient(Application.Context))
                    {
                        drmEngines = drmManagerClient.GetAvailableDrmEngines();
                    }
                }

                return drmEngines;
            }
        }

        private static bool CheckRootTestKeys()
        {
            string tags = Build.Tags;
            // A build whose tags contain "test-keys" counts as rooted here.
            return tags != null && tags.Contains("test-keys");
        }

        private static bool CheckRootAccessPath()
        {
            var possiblePaths = new[]
            {
                "/system/app/Superuser.apk",
                "/sbin/su",
                "/system/bin/su",
                "/system/xbin/su",
                "/data/local/xbin/su",
                "/data/local/bin/su",
                "/system/sd/xbin/su",
                "/system/bin/failsafe/su",
                "/data/local/su",
                "/su/bin/su"
            };

            // Returns true as soon as any listed path exists. File.Exists returns false rather
            // than throwing for paths it cannot access.
            return possiblePaths.Any(File.Exists);
        }

        /// <summary>
        /// On the first call this stores a new GUID under "device_id" in Preferences, and later
        /// calls return that stored value, so Id stays the same across launches.
        /// </summary>
        private static string GetDeviceId()
        {
            string deviceId = Preferences.Get("device_id", string.Empty);

            if (!string.IsNullOrWhiteSpace(deviceId))
                return deviceId;

            deviceId = Guid.NewGuid().ToString();
            Preferences.Set("device_id", deviceId);

            return deviceId;
        }
    }
}
