using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaTix.Contracts.Messages
{
    /// <summary>
    /// Holds the list of protected ranges for one piece of content.
    /// </summary>
    public class AdProtectionMarkerAcquireContentResult
    {
        /// <summary>
        /// Lista prac reklamowych
        /// </summary>         
        [JsonProperty("adprotectionMarkers")]
        public List<AdProtectionMarker> AdProtectionMarkers { get; set; }

    }

    /// <summary>
    /// A single protected range, in whole seconds.
    /// </summary>
    public class AdProtectionMarker
    {
        /// <summary>
        /// Sekunda początku AdProtection
        /// </summary>         
        [JsonProperty("startSeconds")] 
        public int StartSeconds { get; set; }

        /// <summary>
        /// Sekunda końca AdProtection
        /// </summary>        
        [JsonProperty("stopSeconds")]
        public int StopSeconds { get; set; }

        /// <summary>
        /// Czy liczyć czas od końca filmu
        /// </summary>     
        [JsonProperty("secondsFromEnd")]
        public bool SecondsFromEnd { set; get; }
    }
}
