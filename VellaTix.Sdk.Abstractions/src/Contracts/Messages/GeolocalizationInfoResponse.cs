/*
 * Wraps a set of geolocation entries in a common service result.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GeolocalizationInfoResponse : ServiceResultBase
    {
        public IEnumerable<GeolocalizationInfo> GeolocalizationInfos { get; set; }
    }
}
