/*
 * Manages the current user's device registrations through a device API: it lists, registers,
 * removes and replaces devices, and builds a text describing the device limits. A key persisted in
 * app settings identifies this device. Register and replace send that key with hardware details
 * and the connection type, and store it again on success. DevicesCount is shared state:
 * GetDevicesAsync sets it from the server list, registering increments it and removing decrements
 * it. GetDevicesInfoDescription reads that count together with the limits loaded in the
 * constructor. Each API response goes to the response handler with a success callback, plus an
 * error callback for register and replace that platform subclasses implement.
 */
namespace Belberel.Sdk.Portable.Services.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Autofac;
    using VellaTix.Sdk.Abstractions.Data;
    using Dordenor.Video.Devices.Messages;
    using DeviceFlags = VellaTix.Sdk.Abstractions.Contracts.Messages.DeviceFlags;
    using GetDevicesArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.GetDevicesArgs;

    using Plugin.Connectivity;
    using Plugin.Connectivity.Abstractions;
    using Plugin.Settings;
    using Plugin.Settings.Abstractions;
    using VellaTix.Sdk.Abstractions.Services;

    /// <summary>
    /// Shared device management: keeps a persisted device key, a cached device count and the limits
    /// shown to the user; platforms supply device type, player closing and error handling.
    /// </summary>
    public abstract class BaseDevicesService : IDevicesService
    {
        protected readonly IAlertService alertService;

        protected readonly VellaTix.Sdk.Abstractions.Services.IDeviceApiService deviceApiService;

        protected readonly IExtendedDeviceInfo deviceInfo;

        protected readonly IResponseHandler responseHandler;

        protected readonly ISettingsManager settingsManager;

        protected readonly IStringsService stringsService;

        protected readonly IOneSignalService oneSignalService;

        protected readonly IUserManager userManager;

        protected readonly IDayFormatService dayFormatService;

        /// <summary>
        /// Called by RemoveDeviceAsync only after a successful removal whose key equals this
        /// device's key.
        /// </summary>
        protected abstract Task ClosePlayerAsync();

        /// <summary>
        /// Tablet or smartphone, from the device idiom.
        /// </summary>
        protected virtual GeneralDeviceType DeviceType =>
            this.deviceInfo.Idiom == Xamarin.Essentials.DeviceIdiom.Tablet ? GeneralDeviceType.Tablet : GeneralDeviceType.Smartphone;

        /// <summary>
        /// Used as the error callback by RegisterDeviceAsync and ReplaceDeviceAsync, which pass it
        /// the failed response.
        /// </summary>
        protected abstract Task HandleApiErrorResponseAsync<T>(ApiResponseWrapper<T> response)
            where T : Dordenor.Common.ServiceResponse;

        /// <summary>
        /// A static store shared by every instance, so the persisted device key is the same
        /// whichever service object reads it.
        /// </summary>
        protected static Plugin.Settings.Abstractions.ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// ISettingsManager and IOneSignalService are resolved from the scope here, not taken as
        /// parameters, so both must be registered in the container.
        /// </summary>
        public BaseDevicesService(
            IAlertService alertService,
            VellaTix.Sdk.Abstractions.Services.IDeviceApiService deviceApiService,
            IExtendedDeviceInfo deviceInfo,
            IResponseHandler responseHandler,
            IUserManager userManager,
            IStringsService stringsService,
            ILifetimeScope scope,
            IDayFormatService dayFormatService)
        {
            this.alertService = alertService;
            this.deviceApiService = deviceApiService;
            this.deviceInfo = deviceInfo;
            this.responseHandler = responseHandler;
            this.userManager = userManager;
            // Must be assigned before the GetSettingsForDevicesLimits call at the end of the
            // constructor, which reads it.
            this.settingsManager = scope.Resolve<ISettingsManager>();
            this.stringsService = stringsService;
            this.oneSignalService = scope.Resolve<IOneSignalService>();
            this.dayFormatService = dayFormatService;

            // Runs in the base constructor, so the limits are loaded before derived constructors
            // run.
            GetSettingsForDevicesLimits();
        }

        /// <summary>
        /// Reading this property can write to settings, so any caller that reads it may create and
        /// persist the key.
        /// </summary>
        public string DeviceId
        {
            get
            {
                // The key is created on first read from the hardware id and persisted; later reads
                // return the stored value even if the hardware id changes.
                var deviceKey = AppSettings.GetValueOrDefault(
                    SettingsConstants.DeviceIdKey,
                    string.Empty);
                if (string.IsNullOrWhiteSpace(deviceKey))
                {
                    deviceKey = this.deviceInfo.Id;
                    AppSettings.AddOrUpdateValue(SettingsConstants.DeviceIdKey, deviceKey);
                }

                return deviceKey;
            }

            // Writes straight to the store; if a blank value is stored, the next read replaces it
            // with the hardware id.
            private set
            {
                AppSettings.AddOrUpdateValue(SettingsConstants.DeviceIdKey, value);
            }
        }

        /// <summary>
        /// A local cache between GetDevicesAsync calls; register and remove adjust it without
        /// asking the server again.
        /// </summary>
        public int DevicesCount { get; protected set; }

        /// <summary>
        /// Zero is treated as "no limit" by GetDevicesInfoDescription.
        /// </summary>
        public int MaxUserDeviceCount { get; set; }

        public int MaxNewDevicesInTimeWindowCount { get; set; }

        /// <summary>
        /// Shown to the user only in whole hours.
        /// </summary>
        public int MaxNewDevicesInTimeWindowSeconds { get; set; }

        public async Task<IEnumerable<VellaTix.Sdk.Abstractions.DataModels.DeviceDataModel>> GetDevicesAsync()
        {
            // Filled only inside the success callback, so it stays empty when the handler does not
            // run it.
            var devicesList = new List<VellaTix.Sdk.Abstractions.DataModels.DeviceDataModel>();

            var args = new GetDevicesArgs();
            // DevicesCount is reset from this list on every call, including to zero when the
            // handler does not run the success callback.
            args.DeviceFlags = DeviceFlags.DeviceType;
            var response =
                await this.deviceApiService.GetDevicesAsync(args);

            await this.responseHandler.HandleAsync(
                response,
                () =>
                    {
                        // OperatingSystem and VersionOs become null for a device reported without
                        // a DeviceType.
                        foreach (var deviceResult in response.ApiResponse.Devices)
                        {
                            devicesList.Add(new VellaTix.Sdk.Abstractions.DataModels.DeviceDataModel
                            {
                                Id = deviceResult.Id,
                                ExternalId = deviceResult.ExternalId,
                                Key = deviceResult.Key,
                                Name = deviceResult.Name,
                                OperatingSystem = deviceResult.DeviceType?.OperatingSystem,
                                VersionOs = deviceResult.DeviceType?.VersionOs,
                                DeviceType = deviceResult.GeneralDeviceType,
                                CreateDate = deviceResult.CreateDate
                            });
                        }
                    });

            this.DevicesCount = devicesList.Count;

            return devicesList;
        }

        /// <summary>
        /// Example: with 2 devices, a limit of 5 and a window of 3 devices per 7200 seconds, the
        /// text is the registered part, then "remaining" with 3, then the time limit with 2 hours.
        /// With 5 of 5 devices, or with 0 devices, the remaining part is left out.
        /// </summary>
        public string GetDevicesInfoDescription()
        {
            var devicesText = string.Empty;

            // Zero means no device limit, so only the count is shown.
            if (this.MaxUserDeviceCount == 0)
            {
                devicesText = this.stringsService.Format("sdk.devicesCountInfoWithoutLimit", new { devicesCount = this.DevicesCount });
            }
            else
            {
                // The trailing space separates this part from whichever part follows.
                devicesText = this.stringsService.Format(
                                  "sdk.registeredDevices",
                                  new { devicesCount = this.DevicesCount, maxDevicesCount = this.MaxUserDeviceCount }) + " "; //nr urządzeń zarejestrowanych

                // The remaining count appears only when some devices exist and the limit is not
                // reached.
                if (this.DevicesCount > 0 && this.DevicesCount < this.MaxUserDeviceCount)
                {
                    devicesText += this.stringsService.Format(
                                       "sdk.remainingDevices",
                                       new { remainingDevicesCount = this.MaxUserDeviceCount - this.DevicesCount }) + " "; //pozostało x urządzeń do zarejestrowania
                }
            }

            // Hours are whole-number division, e.g. 5400 seconds shows 1 hour, and under 3600
            // shows 0.
            if (this.MaxNewDevicesInTimeWindowSeconds > 0 && this.MaxNewDevicesInTimeWindowCount > 0)
            {
                // maksymalna x ilość urządzeń dodawana w ciągu y godzin
                devicesText += this.stringsService.Format(
                                   "sdk.registrationDevicesTimeLimit",
                                   new { maxNewDevicesCount = this.MaxNewDevicesInTimeWindowCount, hours = this.MaxNewDevicesInTimeWindowSeconds / 3600 });
            }

            // The text can end with a space when the time-limit part is skipped because either
            // window value is zero or less.
            return devicesText;
        }

        /// <summary>
        /// Public and repeatable, so calling it again overwrites any values set through the public
        /// limit setters.
        /// </summary>
        public void GetSettingsForDevicesLimits()
        {
            // Defaults apply when a setting is absent: 5 devices in total, 5 new devices per 3600
            // seconds.
            this.MaxUserDeviceCount = this.settingsManager.GetSetting("Video.Devices.General.MaxUserDeviceCount",5);
            this.MaxNewDevicesInTimeWindowCount = this.settingsManager.GetSetting("Video.Devices.General.MaxNewDevicesInTimeWindowCount",5);
            this.MaxNewDevicesInTimeWindowSeconds = this.settingsManager.GetSetting("Video.Devices.General.MaxNewDevicesInTimeWindowSeconds",3600);
        }

        /// <summary>
        /// Tells the user how many new devices may be added in the time window.
        /// </summary>
        protected async Task ShowAlertOnDevicesInTimeWindowCountExceededAsync()
        {
            // Uses the same time-limit text and whole-hour division as GetDevicesInfoDescription,
            // so both show the same hours.
            await this.alertService.DisplayAlertAsync(
                this.stringsService.Format("sdk.toManyDevices"),
                this.stringsService.Format(
                    "sdk.registrationDevicesTimeLimit",
                    new { maxNewDevicesCount = this.MaxNewDevicesInTimeWindowCount, hours = this.MaxNewDevicesInTimeWindowSeconds / 3600 }),
                this.stringsService.Format("sdk.ok"));
        }

        /// <summary>
        /// Returns true only when the handler runs the success callback; otherwise the platform
        /// error handler runs and false is returned.
        /// </summary>
        public async Task<bool> RegisterDeviceAsync()
        {
            // Refreshes DevicesCount first so the increment below starts from the server count.
            await this.GetDevicesAsync();
            var isRegistered = false;

            // Reading DeviceId here may create and persist the key before the request is sent.
            var args = new RegisterDeviceArgs
            {
                ConnectionType = this.ConnectionType,
                DeviceKey = this.DeviceId,
                DeviceName = this.deviceInfo.Model,
                GeneralDeviceType = this.DeviceType,
                IsJailbreakOrRooted = this.deviceInfo.IsRooted,
                Model = this.deviceInfo.Model,
                OperatingSystem = this.deviceInfo.Platform.ToString(),
                VersionOs = this.deviceInfo.Version?.ToString(),
                PushToken = this.oneSignalService.UserId
            };

            var response =
                await this.deviceApiService.RegisterDeviceAsync(args);

            await this.responseHandler.HandleAsync(
                response,
                async () =>
                    {
                        // The key sent is stored again only on success; a failed registration
                        // leaves the count unchanged.
                        this.DeviceId = args.DeviceKey;
                        isRegistered = true;
                        // Example: if the server listed 2 devices, the count becomes 3 after a
                        // successful registration.
                        this.DevicesCount++;
                        await Task.FromResult(0);
                    },
                async () =>
                    {
                        // What the user sees on failure is decided by the platform subclass.
                        await this.HandleApiErrorResponseAsync(response);
                    });

            return isRegistered;
        }

        /// <summary>
        /// Returns true only when the handler runs the success callback and the response's Success
        /// flag is set.
        /// </summary>
        public async Task<bool> RemoveDeviceAsync(string deviceKey)
        {
            var result = false;

            var args = new RemoveDeviceArgs
            {
                DeviceKey = deviceKey
            };

            var response =
                await this.deviceApiService.RemoveDeviceAsync(args);

            await this.responseHandler.HandleAsync(
                response,
                async () =>
                    {
                        // A handled response can still report failure, which leaves the count as
                        // it is.
                        result = response.ApiResponse.Result.Success;
                        if (!result)
                        {
                            return;
                        }

                        // Example: 3 cached devices become 2; the server list is not fetched
                        // again.
                        this.DevicesCount--;

                        // Removing this device stops playback on it.
                        if (deviceKey == this.DeviceId)
                        {
                            // The comparison above reads DeviceId, which can create the local key
                            // if none is stored yet.
                            await this.ClosePlayerAsync();
                        }
                    });

            return result;
        }

        /// <summary>
        /// Unlike RegisterDeviceAsync, this method neither refreshes nor changes DevicesCount and
        /// sends no push token.
        /// </summary>
        public async Task<bool> ReplaceDeviceAsync(string deviceToReplaceKey)
        {
            var isRegistered = false;

            var args = new ReplaceDeviceArgs
            {
                ConnectionType = this.ConnectionType,
                DeviceKey = string.IsNullOrEmpty(this.DeviceId) ? this.deviceInfo.Id : this.DeviceId,
                DeviceName = this.deviceInfo.Model,
                GeneralDeviceType = this.DeviceType,
                IsJailbreakOrRooted = this.deviceInfo.IsRooted,
                Model = this.deviceInfo.Model,
                OperatingSystem = this.deviceInfo.Platform.ToString(),
                VersionOs = this.deviceInfo.Version?.ToString(),
            };

            var response =
                await this.deviceApiService.ReplaceDeviceAsync(args);

            await this.responseHandler.HandleAsync(
                response,
                () =>
                    {
                        // Stores the key that was sent, so later reads of DeviceId match what the
                        // server accepted.
                        this.DeviceId = args.DeviceKey;
                        isRegistered = true;
                    },
                async () =>
                    {
                        await this.HandleApiErrorResponseAsync(response);
                    });

            return isRegistered;
        }

        /// <summary>
        /// Read fresh on each access from the connectivity plugin, so the request reports the state
        /// at the time of the call.
        /// </summary>
        protected Dordenor.Video.Devices.Messages.ConnectionType ConnectionType
        {
            get
            {
                var connectionTypes = CrossConnectivity.Current.ConnectionTypes;

                // default is offline
                var connectionTypeValue = Dordenor.Video.Devices.Messages.ConnectionType.Unknown;

                // WiFi wins over cellular when both are reported; anything else maps to none or
                // unknown.
                if (connectionTypes.Any(c => c == Plugin.Connectivity.Abstractions.ConnectionType.WiFi))
                {
                    // user connected via wifi
                    connectionTypeValue = Dordenor.Video.Devices.Messages.ConnectionType.Wifi;
                }
                else if (connectionTypes.Any(c => c == Plugin.Connectivity.Abstractions.ConnectionType.Cellular))
                {
                    // user connected via cellular network
                    connectionTypeValue = Dordenor.Video.Devices.Messages.ConnectionType.Cellular3G;
                }

                // Example: a list holding neither WiFi nor Cellular, or an empty list, returns
                // Unknown.
                return connectionTypeValue;
            }
        }

        protected static class SettingsConstants
        {
            /// <summary>
            /// The settings key under which DeviceId is persisted.
            /// </summary>
            public const string DeviceIdKey = "deviceId";

            public const string IsDeviceRegisteredKey = "isRegistered";
        }
    }
}
