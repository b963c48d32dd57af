/*
 * Language settings: an on switch and a list of languages, each with a codename, a display name
 * and a default flag. The list starts empty, not null.
 */
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixLanguageConfiguration
    {
        public bool Enabled { get; set; }
        public List<VellaTixLanguageConfigurationEntry> Languages { get; set; } = new List<VellaTixLanguageConfigurationEntry>();
    }

    public class VellaTixLanguageConfigurationEntry
    {
        public bool IsDefault { get; set; }
        public string LanguageCodename { get; set; }
        public string DisplayName { get; set; }
    }
}
