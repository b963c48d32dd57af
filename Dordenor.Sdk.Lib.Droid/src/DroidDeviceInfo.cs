/*
 * Collects device facts for shared code. Identity, platform and root status are copied once in
 * Initialize, while battery, memory and architecture are read fresh on every access. The two DRM
 * properties are computed lazily and cached in private fields. Initialize must run before the
 * identity properties are read, because they keep their default values until then.
 */
using System;
using System.IO;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Drm;
using Android.Media;
using Android.Provider;
using Android.Telephony;
using Android.Util;

using Dordenor.Sdk.Abstractions.Services;

using Java.Lang;

using Java.Util;

using Plugin.CurrentActivity;

using Xamarin.Essentials;



namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidDeviceInfo : IDeviceInfo, IDroidDrmDeviceInfo
    {
        /// <summary>
        /// Cache for the security level. It is kept only once it holds a non-blank value, so a
        /// failed read is retried on the next access.
        /// </summary>
        string widevineSecurityLevel = null;
        string[] drmEngines = null;


        #region IDeviceInfo 

        public string DeviceName { get; private set; }

        public string Manufacturer { get; private set; }

        public DeviceType DeviceType { get; private set; }

        public bool IsRooted { get; private set; }

        public string Model { get; private set; }

        public string Id { get; private set; }

        public DevicePlatform Platform { get; private set; }

        public DeviceIdiom Idiom { get; private set; }

        public Version Version { get; private set; }

        public int BatteryLevel
        {
            get
            {
                // Stays -1 whenever the sticky battery intent cannot be read, because any
                // exception is swallowed.
                var level = -1;
                try
                {
                    using (IntentFilter ifilter = new IntentFilter(Intent.ActionBatteryChanged))
                    {
                        // Registering a null receiver returns the last sticky battery broadcast
                        // without subscribing to later ones.
                        using (Intent battery = Android.App.Application.Context.RegisterReceiver(null, ifilter))
                        {
                            int batteryLevel = battery.GetIntExtra(Android.OS.BatteryManager.ExtraLevel, -1);
                            int batteryScale = battery.GetIntExtra(Android.OS.BatteryManager.ExtraScale, -1);
                            // The level is multiplied by 100 in integers and then divided by the
                            // scale as a double: level 45 of scale 50 gives 4500 / 50.0 = 90.
                            level = (int)System.Math.Floor(batteryLevel * 100 / (double)batteryScale);
                        }
                    }
                }
                catch
                {
                }

                return level;
            }
        }

        public bool IsIos10OrAbove => false;

        public string Architecture => JavaSystem.GetProperty("os.arch");

        public long MemorySize => this.MemoryInfo?.TotalMem ?? 0;

        public long FreeMemory => this.MemoryInfo?.AvailMem ?? 0;

        /// <summary>
        /// This is the Java heap that the runtime currently holds for the process, not the device's
        /// memory.
        /// </summary>
        public long UsableMemory => Runtime.GetRuntime().TotalMemory();
        #endregion

        #region  IDrmDeviceInfo
        public string WidevineSecurityLevel
        {
            get
            {
                // MediaDrm exists only from API 18 (JellyBeanMr2) on, so older versions always get
                // null here.
                if (string.IsNullOrWhiteSpace(widevineSecurityLevel) && Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.JellyBeanMr2)
                {
                    try
                    {
                        //Different parts of known widevine uuid binary data
                        long widevineSignatureBitsFirst = -1301668207276963122;
                        // Casting this value to long keeps the same 64 bits, giving the negative
                        // long that the UUID constructor takes as its low half.
                        ulong widevineSignatureBitsSecond = 11801726652946129389;
                        using (var mediaDrmInstance = new MediaDrm(new Java.Util.UUID(widevineSignatureBitsFirst, (long)widevineSignatureBitsSecond)))
                        {
                            this.widevineSecurityLevel = mediaDrmInstance.GetPropertyString(MediaDrm.PropertySecurityLevel);
                        }
                    }
                    catch (System.Exception) { }
                }

                return this.widevineSecurityLevel;
            }
        }

        public string[] DrmEngines
        {
            get
            {
                // Filled on first access and reused afterwards; a null result from the manager
                // leads to another query next time.
                if (this.drmEngines == null)
                {
                    using (var manager = new DrmManagerClient(Android.App.Application.Context))
                    {
                        this.drmEngines = manager.GetAvailableDrmEngines();
                    }
                }

                return this.drmEngines;
            }
        }

        #endregion

        public void Initialize()
        {
            this.DeviceName = Xamarin.Essentials.DeviceInfo.Name;
            this.Manufacturer = Xamarin.Essentials.DeviceInfo.Manufacturer;
            this.DeviceType = Xamarin.Essentials.DeviceInfo.DeviceType;
            this.Id = this.GetDeviceId();
            this.Model = Android.OS.Build.Manufacturer + " " + Xamarin.Essentials.DeviceInfo.Model;
            this.Platform = Xamarin.Essentials.DeviceInfo.Platform;
            this.Idiom = Xamarin.Essentials.DeviceInfo.Idiom;
            this.Version = Xamarin.Essentials.DeviceInfo.Version;
            // The device counts as rooted when any of the listed su paths exists or when the build
            // tags contain test-keys.
            this.IsRooted = CheckRootAccessPath() || CheckRootTestKeys();
        }

        static bool CheckRootTestKeys()
        {
            var tags = Android.OS.Build.Tags;
            return tags != null && tags.Contains("test-keys");
        }

        static bool CheckRootAccessPath()
        {
            var paths = new[]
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

            return paths.Any(x => File.Exists(x));
        }

        /// <summary>
        /// A fresh snapshot is taken on each access, so MemorySize and FreeMemory each query the
        /// system. Without an ActivityManager the snapshot is null and both report 0.
        /// </summary>
        ActivityManager.MemoryInfo MemoryInfo
        {
            get
            {
                ActivityManager.MemoryInfo info = null;

                var activityManager = CrossCurrentActivity.Current.Activity.GetSystemService(Context.ActivityService) as ActivityManager;
                if (activityManager != null)
                {
                    info = new ActivityManager.MemoryInfo();
                    activityManager.GetMemoryInfo(info);
                }

                return info;
            }
        }

        string GetDeviceId()
        {
            // Uses the build serial unless it is blank, "unknown" or "0"; in that case the secure
            // Android ID is tried. If that throws, a warning is logged and the serial value is
            // returned as it was.
            string id = Android.OS.Build.Serial;

            if (string.IsNullOrWhiteSpace(id) || id == "unknown" || id == "0")
            {
                try
                {
                    id = Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);
                }
                catch (System.Exception ex)
                {
                    Log.Warn("DeviceInfo", $"Unable to get id: {ex}");
                }
            }

            return id;
        }
    }
}
