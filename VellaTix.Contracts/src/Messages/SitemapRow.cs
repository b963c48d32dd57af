/*
 * One sitemap entry for a content item: its numeric and denormalized ids, its codename, translated
 * codenames keyed by string, a no-index flag and a frequency string.
 */
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class SitemapRow
    {
        public int ContentId { get; set; }

        public string DenormalizedId { get; set; }

        public bool NoIndex { get; set; }

        public string Frequency { get; set; }

        public string Codename { get; set; }

        public Dictionary<string, string> TranslatedCodenames { get; set; }
    }
}
