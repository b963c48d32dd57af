using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    public abstract class ContentResult
    {
        public int Id { get; set; }

        /// <summary>
        /// Is it pay-per-view or free?
        /// Deprecated, use IsInTransactionSystem
        /// </summary>
        [JsonProperty(PropertyName = "cip")]
        [Obsolete("Use IsInTransactionSystem instead")]
        public bool IsPaid { get; set; }

        /// <summary>
        /// Is it in transaction system - pay-per-view or free
        /// </summary>
        [JsonProperty(PropertyName = "ciits")]
        public bool IsInTransactionSystem
        {
            // Reads and writes the same value as IsPaid, so both JSON names "cip" and "ciits"
            // carry the same flag.
            get { return IsPaid; }
            set { IsPaid = value; }
        }

        /// <summary>
        /// Shown from (from portal point of view) - start of public from
        /// </summary>
        [JsonProperty(PropertyName = "cpd")]
        public DateTimeOffset PublishDate { get; set; }

        /// <summary>
        /// Shown to (from portal point of view)
        /// </summary>
        [JsonProperty(PropertyName = "cepd")]
        public DateTimeOffset? EndPublishDate { get; set; }

        /// <summary>
        /// Codename of content
        /// </summary>
        [JsonProperty(PropertyName = "c")]
        public string Codename { get; set; }


        /// <summary>
        /// Meta-list of uploaded pictures from all platforms and languages.
        /// </summary>
        [JsonProperty(PropertyName = "cis")]
        public IEnumerable<ImageResult> Images { get; set; }

        /// <summary>
        /// All movie categories (for specified platform & language)
        /// </summary>
        [JsonProperty(PropertyName = "ccs")]
        public virtual IEnumerable<CategoryResult> Categories { get; set; }

        [JsonProperty(PropertyName = "cps")]
        public virtual IEnumerable<ProductResult> Products { get; set; }

        [JsonProperty(PropertyName = "cdi")]
        public string DenormalizedId { get; set; }

        public Dictionary<string, string> Attributes { get; set; }
        /// <summary>
        /// Taken from the runtime subclass name. Renaming a subclass changes this value. It has no
        /// setter, so Json.NET writes it but does not read it back.
        /// </summary>
        public string ContentType { get { return GetType().Name; } }
    }
}
