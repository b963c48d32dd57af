/*
 * Gives a product id with an optional start and end of availability.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
    public class ProductAvailabilityInfo
    {
        public int Id { get; set; }
        public DateTimeOffset? AvailableFrom { get; set; }
        public DateTimeOffset? AvailableTo { get; set; }
    }
}
