/*
 * Region handling: regions are published through WhenRegionChanged as a string-keyed dictionary,
 * can be cleared, updated from a sequence or refreshed by IP address, and tile restrictions are
 * tested against them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRegionManager
	{
		void Init();
		
		IObservable<Dictionary<string, RegionResult>> WhenRegionChanged { get; }
		
		void ClearRegions();
		
		void UpdateRegions(IEnumerable<RegionResult> regions);
		
		bool IsRegionAllowed(IList<TileRegionRestriction> tileRestrictions);
		
		Task UpdateRegionsForIpAdressAsync(string ipAdress = null);
	}
}
