/*
 * Describes a product shown on a tile, with its type, renewal terms, availability window, quality,
 * attributes, images and prices, held as a Realm embedded object and read from JSON, partly under
 * short keys. Enum values are stored through private integer backing properties that raise change
 * notifications when set. DeepClone builds a detached copy and clones nested prices, images and
 * quality, so the copy shares no embedded objects with the source.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using Newtonsoft.Json;
using Realms;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TileProduct : EmbeddedObject
    {
        [JsonProperty("c")]
        public string Codename { get; set; }

        [JsonProperty("i")]
        public int Id { get; set; }

        [JsonProperty("n")]
        public string Name { get; set; }

        [JsonProperty("d")]
        public string Description { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, this property and the later unattributed ones use their
        /// own names as JSON keys.
        /// </summary>
        public string PlatformCodename { get; set; }

        [JsonProperty("dm")]
        public int DurationMinutes { get; set; }

        [JsonProperty("t")]
        public ProductType Type
        {
            get => (ProductType)TypeValue;
            set
            {
                // When the value is unchanged, this skips both the write and the change
                // notification.
                if (Type == value)
                    return;
                TypeValue = (Int32) value;
                RaisePropertyChanged(nameof(Type));
            }
        }

        private Int32 TypeValue { get; set; }


        /// <summary>
        /// These collections are get-only, so callers and DeepClone fill them by adding items
        /// rather than replacing the list.
        /// </summary>
        public IList<TilePrice> Prices { get; }

        public IList<TileImage> Images { get; }

        [JsonProperty("ir")]
        public bool IsRenewable { get; set; }

        [JsonProperty("rp")]
        [Ignored]
        public RenewalPeriod? RenewalPeriod
        {
            // A null backing value casts to a null RenewalPeriod and back, so a product without a
            // renewal period stays null in storage.
            get => (RenewalPeriod?) RenewalPeriodValue;
            set
            {
                if (RenewalPeriod == value)
                    return;

                RenewalPeriodValue = (Int32?) value;
                RaisePropertyChanged(nameof(RenewalPeriod));
            }
        }

        private Int32? RenewalPeriodValue { get; set; }

        [JsonProperty("rpc")]
        public int? RenewalPeriodCount { get; set; }

        [JsonProperty("rsd")]
        public int? RenewalStartDay { get; set; }
        
        public int? RightsDurationMinutes { get; set; }

        public int ContentLimit { get; set; }

        public TileQualityLevelDto Quality { get; set; }

        public bool HasTryAndBuy { get; set; }

        public DateTimeOffset? AvailableFrom { get; set; }

        public DateTimeOffset? AvailableTo { get; set; }

        public int? TryAndBuyDurationSeconds { get; set; }

        public IDictionary<string, string> Attributes { get; }

        public DateTimeOffset? StartDateOfAvailability { get; set; }
        public DateTimeOffset? EndDateOfAvailability { get; set; }

        public TileProduct DeepClone()
        {
            // The private backing values are copied directly, which carries Type and RenewalPeriod
            // over without raising change events.
            var clone = new TileProduct
            {
                Codename = Codename,
                Description = Description,
                Id = Id,
                Name = Name,
                PlatformCodename = PlatformCodename,
                AvailableFrom = AvailableFrom,
                AvailableTo = AvailableTo,
                ContentLimit = ContentLimit,
                DurationMinutes = DurationMinutes,
                IsRenewable = IsRenewable,
                TypeValue = TypeValue,
                RenewalPeriodCount = RenewalPeriodCount,
                RenewalPeriodValue = RenewalPeriodValue,
                RenewalStartDay = RenewalStartDay,
                RightsDurationMinutes = RightsDurationMinutes,
                EndDateOfAvailability = EndDateOfAvailability,
                HasTryAndBuy = HasTryAndBuy,
                StartDateOfAvailability = StartDateOfAvailability,
                TryAndBuyDurationSeconds = TryAndBuyDurationSeconds
            };

            // Attribute keys and values are strings, so adding each pair to the clone's own
            // dictionary is enough to copy them.
            foreach (var attribute in Attributes)
            {
                clone.Attributes.Add(attribute);
            }

            // Each image and price is deep-cloned, so the clone holds new embedded objects rather
            // than the source's.
            foreach (var image in Images)
            {
                clone.Images.Add(image.DeepClone());
            }

            foreach (var price in Prices)
            {
                clone.Prices.Add(price.DeepClone());
            }

            // When Quality is null, the clone's Quality stays null. Otherwise the clone gets its
            // own copy.
            if (Quality != null)
            {
                clone.Quality = Quality.DeepClone();
            }

            return clone;
        }
    }
}
