/*
 * One publication window on one platform; both bounds are non-nullable, so an unset bound reads as
 * DateTimeOffset.MinValue.
 */
using System;
using Dordenor.Sdk.Abstractions.DataModels;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class PublicationPeriodDataModel : BaseDataModel
    {
        public DateTimeOffset From { get; set; }
        /// <summary>
        /// OTT (mobile), OTT-TV (AndroidTV), OTT-WEB
        /// </summary>
        public string PlatformCodename { get; set; }
        public DateTimeOffset To { get; set; }
    }
}
