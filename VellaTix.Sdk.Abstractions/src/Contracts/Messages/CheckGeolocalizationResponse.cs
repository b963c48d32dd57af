using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Result of platform configuration checking (current user location).
    /// </summary>
    public class CheckGeolocalizationResponse : ServiceResultBase
    {
        /// <summary>
        /// Geolocalization operations.
        /// <seealso cref="GeolocalizationOperationType"/>
        /// </summary>
        public IDictionary<string, bool> GeolocalizationOperations { get; set; }

        /// <summary>
        /// All regions that contains destination point.
        /// </summary>
        public IEnumerable<RegionResult> Regions { get; set; }
    }
}
