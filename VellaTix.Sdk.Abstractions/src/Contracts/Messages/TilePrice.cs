/*
 * Describes one price offered for a tile, with its payment method, amount and display details,
 * held as a Realm embedded object and read from JSON under short keys. DeepClone gives a detached
 * copy with the same values.
 */
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TilePrice : EmbeddedObject
    {
        [JsonProperty("pm")]
        public string PaymentMethod { get; set; }

        [JsonProperty("pmsn")]
        public string PaymentMethodServiceName { get; set; }

        [JsonProperty("a")]
        public decimal? Amount { get; set; }

        [JsonProperty("pmdm")]
        public string PaymentMethodDisplayName { get; set; }

        [JsonProperty("pmd")]
        public string PaymentMethodDescritpion { get; set; }

        [JsonProperty("pmlu")]
        public string PaymentMethodLogoUrl { get; set; }

        /// <summary>
        /// Realm skips this enum property. Its value lives in InteractionTypeValue, and the JSON
        /// key "it" reads and writes through this property.
        /// </summary>
        [JsonProperty("it")]
        [Ignored]
        public PaymentMethodInteractionType InteractionType
        {
            get => (PaymentMethodInteractionType) InteractionTypeValue;
            set
            {
                // Assigning an equal value returns here, so no change notification is raised for a
                // no-op.
                if (InteractionType == value)
                    return;
                InteractionTypeValue = (int) value;
                RaisePropertyChanged(nameof(InteractionType));
            }
        }

        /// <summary>
        /// The form Realm persists for InteractionType, holding the enum's integer value.
        /// </summary>
        private int InteractionTypeValue { get; set; }

        public TilePrice DeepClone()
        {
            // The backing integer is copied directly, so the clone's InteractionType matches
            // without a change event.
            return new TilePrice
            {
                Amount = Amount,
                PaymentMethod = PaymentMethod,
                InteractionTypeValue = InteractionTypeValue,
                PaymentMethodDescritpion = PaymentMethodDescritpion,
                PaymentMethodDisplayName = PaymentMethodDisplayName,
                PaymentMethodLogoUrl = PaymentMethodLogoUrl,
                PaymentMethodServiceName = PaymentMethodServiceName
            };
        }
    }
}
