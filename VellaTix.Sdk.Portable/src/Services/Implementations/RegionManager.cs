using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The regions the user is in (from the profile, the bootstrap or the IP address), and whether
    /// a content's region restrictions let them watch it.
    /// </summary>
    public class RegionManager : IRegionManager, IDisposable
    {
        private readonly IIpRegionApiService ipRegionApiService;
        private readonly IIpAddressMonitorService ipAddressMonitorService;
        private readonly IResponseHandler responseHandler;
        private readonly BehaviorSubject<Dictionary<string, RegionResult>> regions =
            new BehaviorSubject<Dictionary<string, RegionResult>>(new Dictionary<string, RegionResult>());
        private IDisposable ipChangedSubscription;

        public RegionManager(IIpRegionApiService ipRegionApiService, IIpAddressMonitorService ipAddressMonitorService, IResponseHandler responseHandler)
        {
            this.ipRegionApiService = ipRegionApiService;
            this.ipAddressMonitorService = ipAddressMonitorService;
            this.responseHandler = responseHandler;
        }

        public IObservable<Dictionary<string, RegionResult>> WhenRegionChanged => regions;

        /// <summary>
        /// Follows the device's IP address: each new address asks the server for its regions.
        /// </summary>
        public void Init()
        {
            ipChangedSubscription?.Dispose();
            ipChangedSubscription = ipAddressMonitorService.WhenIpChanged.Subscribe(async _ => await UpdateRegionsForIpAdressAsync());
        }

        public void ClearRegions()
        {
            regions.OnNext(new Dictionary<string, RegionResult>());
        }

        public void UpdateRegions(IEnumerable<RegionResult> newRegions)
        {
            var dictionary = new Dictionary<string, RegionResult>();
            foreach (var region in newRegions ?? Enumerable.Empty<RegionResult>())
            {
                if (!string.IsNullOrWhiteSpace(region?.Codename))
                {
                    dictionary[region.Codename] = region;
                }
            }

            regions.OnNext(dictionary);
        }

        /// <summary>
        /// True when the content has no region restriction, or when one of its regions is one of
        /// the user's.
        /// </summary>
        public bool IsRegionAllowed(IList<TileRegionRestriction> tileRestrictions)
        {
            if (tileRestrictions == null || tileRestrictions.Count == 0)
            {
                return true;
            }

            var currentRegions = regions.Value;
            return tileRestrictions.Any(r => r?.Name != null && currentRegions.ContainsKey(r.Name));
        }

        public async Task UpdateRegionsForIpAdressAsync(string ipAdress = null)
        {
            var response = await ipRegionApiService.GetRegionsForIpAddressAsync(new GetRegionsForIpAddressArgs
            {
                IpAddress = ipAdress ?? ipAddressMonitorService.CurrentIp
            });

            await responseHandler.HandleAsync(response, () => UpdateRegions(response.ApiResponse.Regions), () => { });
        }

        public void Dispose()
        {
            ipChangedSubscription?.Dispose();
            regions.Dispose();
        }
    }
}
