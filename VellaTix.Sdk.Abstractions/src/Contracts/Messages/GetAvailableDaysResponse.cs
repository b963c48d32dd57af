using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetAvailableDaysResponse : ServiceResponse
    {
        /// <summary>
        /// Starts with an empty list, so a response with no days gives [] rather than null.
        /// </summary>
        public GetAvailableDaysResponse()
            : base()
        {
            AvailableDays = new List<AvailableDay>();
        }

        /// <summary>
        /// List of available days and their characteristics.
        /// </summary>
        [JsonProperty(PropertyName = "adds")]
        public List<AvailableDay> AvailableDays { get; set; }
    }

    /// <summary>
    /// A single calendar day with its flags.
    /// </summary>
    public class AvailableDay
    {
        /// <summary>
        /// Date of the available day in ISO8601 format.
        /// </summary>
        [JsonProperty(PropertyName = "did")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Is this day current?
        /// </summary>
        [JsonProperty(PropertyName = "diic")]
        public bool IsCurrent { get; set; }

        /// <summary>
        /// Are there any programs on this day?
        /// </summary>
        [JsonProperty(PropertyName = "dihp")]
        public bool HasPrograms { get; set; }
    }
}
