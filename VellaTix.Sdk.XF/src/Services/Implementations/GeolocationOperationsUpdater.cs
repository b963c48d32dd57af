/*
 * Keeps region-based restrictions current by polling the device location on a fixed interval. When
 * the device has moved at least a metre, or its position is unknown, it refreshes geolocalization
 * operations from the IP restriction API and then the regions. New operations are stored in the
 * shared SDK configuration, a message is broadcast when an earlier value changed or disappeared,
 * and a live player scope is destroyed when watching is not allowed. StartUpdateData and
 * StopUpdateData bound the polling, and UpdateGeolocalizationOperationsAsync can also be called on
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class GeolocationOperationsUpdater : IGeolocationOperationsUpdater
    {
        /// <summary>
        /// Subscription to the polling interval; disposing it stops the polling.
        /// </summary>
        private IDisposable timer;
        private readonly TimeSpan updateFrequencyTime;
        /// <summary>
        /// 0.001 km, i.e. one metre: smaller moves since the last tick skip the API calls.
        /// </summary>
        private const double distanceThresholdInKilometers = 0.001;
        private Location lastKnownLocation;

        protected readonly IIpRestrictionApiService ipRestrictionApiService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IGeolocationService geolocationService;
        protected readonly IPlayerManagerServiceXf playerManagerService;
        protected readonly IPlayerEventFactory playerEventFactory;
        protected readonly ISettingsManager settingsManager;
        protected readonly IRegionManager regionManager;

        /// <summary>
        /// Snapshot of the operations from the previous check that returned operations, compared
        /// against each new response.
        /// </summary>
        private readonly Dictionary<string, bool> lastGeolocalizationOperations = new Dictionary<string, bool>();

        public GeolocationOperationsUpdater(IIpRestrictionApiService ipRestrictionApiService,
                                            IRegionManager regionManager,
                                            IPlayerManagerServiceXf playerManagerService,
                                            IPlayerEventFactory playerEventFactory,
                                            ISettingsManager settingsManager,
                                            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                                            IGeolocationService geolocationService)
        {
            this.ipRestrictionApiService = ipRestrictionApiService;
            this.configurationContainer = configurationContainer;
            this.geolocationService = geolocationService;
            this.playerManagerService = playerManagerService;
            this.playerEventFactory = playerEventFactory;
            this.settingsManager = settingsManager;
            this.regionManager = regionManager;

            // The setting is in seconds; zero or negative values fall back to 60, so 30 gives a
            // 30-second interval and 0 gives 60.
            var ipCheckFreq = settingsManager.GetSetting<int>("Belberel.IpRestriction.Common.Config.IpCheckFrequency");
            ipCheckFreq = ipCheckFreq > 0
                              ? ipCheckFreq
                              : 60;
            updateFrequencyTime = new TimeSpan(0, 0, ipCheckFreq);
        }

        public void StartUpdateData()
        {
            // Observable.Interval emits its first tick only after one full interval, so no check
            // happens at start.
            timer = Observable.Interval(updateFrequencyTime)
                              .Subscribe(async x => await UpdateDataAsync());
        }

        public void StopUpdateData()
        {
            // Null-conditional because Stop may be called without a prior Start.
            timer?.Dispose();
        }

        /// <summary>
        /// Обновление данных о региональных ограничениях
        /// </summary>
        private async Task UpdateDataAsync()
        {
            var currentLocation = await geolocationService.GetLocationAsync();
            if (currentLocation != null)
            {
                // With no previous location the distance is null and the update runs.
                // lastKnownLocation advances on skipped ticks too, so distance is measured from
                // the previous tick: moving 0.6 m per tick never reaches the threshold.
                var distance = lastKnownLocation?.CalculateDistance(currentLocation, DistanceUnits.Kilometers);
                if (distance != null && distance < distanceThresholdInKilometers)
                {
                    lastKnownLocation = currentLocation;
                    return;
                }
            }

            // A null current location is stored too, so the next tick also runs a full update.
            lastKnownLocation = currentLocation;

            // Operations are refreshed before regions.
            await UpdateGeolocalizationOperationsAsync();
            await regionManager.UpdateRegionsForIpAdressAsync();
        }

        /// <inheritdoc />
        public async Task UpdateGeolocalizationOperationsAsync()
        {
            var response = await ipRestrictionApiService.CheckGeolocalizationAsync();

            // A response without operations leaves the configuration and the snapshot untouched.
            if (response.ApiResponse?.GeolocalizationOperations == null)
            {
                return;
            }

            // Copied into a new dictionary so the configuration does not share the response's
            // instance.
            configurationContainer.Configuration.GeolocalizationOperations = new Dictionary<string, bool>(response.ApiResponse.GeolocalizationOperations);

            if (AreGeolocalizationOperationsChanged(configurationContainer.Configuration.GeolocalizationOperations))
            {
                MessagingCenter.Send(this, "GeolocationOperationChangeMessage");
            }

            // Watching counts as forbidden when the Watch key is missing, since GetValueOrDefault
            // then gives false.
            if (playerManagerService.PlayerScopeIsLife
                && playerManagerService.VideoType != VellaTix.Sdk.Abstractions.Data.VideoType.Watch // событие не должно отменятся для просмотра с гео-блоком, пока трансляция остается запущенной
                && !configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault("Watch"))
            {
                await playerEventFactory?.ExecuteAsync("DestroyPlayerScope");
            }
        }

        private bool AreGeolocalizationOperationsChanged(IDictionary<string, bool> newGeolocalizationOperations)
        {
            // Only keys that were present before count: a removed or changed value reports a
            // change, an added key does not. For example, old {Watch: true} and new {Watch: true,
            // Buy: false} give false, while old {Watch: true} and new {Watch: false} give true.
            // The first check always gives false because the snapshot starts empty.
            var changed = lastGeolocalizationOperations?.Any(entry => !newGeolocalizationOperations.TryGetValue(entry.Key, out var value) || value != entry.Value) == true;
            // The snapshot is replaced even when nothing changed, so the next call compares
            // against this response.
            lastGeolocalizationOperations.Clear();
            foreach (var entry in newGeolocalizationOperations)
            {
                lastGeolocalizationOperations[entry.Key] = entry.Value;
            }

            return changed;
        }
    }
}
