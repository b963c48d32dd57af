/*
 * Stores a device rule: its formula, description, policy, order number, and a message whose text
 * is resolved through the Translations dictionary on every read.
 */
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CachedDeviceRuleResult
    {
        private string displayName;

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Fully compatible with backend implementations - see string fields description.
        /// </summary>
        public string Formula { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// If Policy is 'Message' DisplayMessage is displayed to user  upon login,
        /// otherwise DisplayMessage is printed to log only.
        /// </summary>
        public string DisplayMessage
        {
            // Reads pass the stored value to TranslationHelper under the key "DisplayMessage"; the
            // setter keeps only the raw value.
            get => TranslationHelper.Translate(this.Translations, nameof(DisplayMessage), this.displayName);
            set => this.displayName = value;
        }

        public DeviceRulePolicy Policy { get; set; }

        public int OrderNumber { get; set; }

        public TranslationDictionary Translations { get; set; }
    }
}
