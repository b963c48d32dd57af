/*
 * Language settings: an enabled switch plus a list of language entries.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class VellaTixLanguageConfiguration
    {
        public bool Enabled { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<VellaTixLanguageConfigurationEntry> Languages { get; set; }
            = new List<VellaTixLanguageConfigurationEntry>();
    }

    public class VellaTixLanguageConfigurationEntry
    {
        /// <summary>
        /// Nothing here limits how many entries are marked as default.
        /// </summary>
        public bool IsDefault { get; set; }
        public string LanguageCodename { get; set; }
        public string DisplayName { get; set; }
    }
}
