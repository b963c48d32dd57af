using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Base for all media content results. Most members map to short JSON keys, so renaming a C#
    /// property does not change the wire format, but changing a key does.
    /// </summary>
    public abstract class ContentResult
    {
        /// <summary>
        /// Id of the media content.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// True if the media content can be accessed using transaction system.
        /// </summary>
        [JsonProperty(PropertyName = "cip")]
        [Obsolete("Use IsInTransactionSystem instead")]
        public bool IsPaid { get; set; }

        /// <summary>
        /// Reads and writes IsPaid, so the value goes out twice, under "cip" and "ciits". On read,
        /// whichever of the two keys is processed last wins.
        /// </summary>
        [JsonProperty(PropertyName = "ciits")]
        public bool IsInTransactionSystem
        {
            get { return IsPaid; }
            set { IsPaid = value; }
        }

        /// <summary>
        /// Publishing date of this media content.
        /// </summary>
        [JsonProperty(PropertyName = "cpd")]
        public DateTimeOffset PublishDate { get; set; }
        /// <summary>
        /// End date of publishing date of this media content.
        /// </summary>
        [JsonProperty(PropertyName = "cepd")]
        public DateTimeOffset? EndPublishDate { get; set; }
        /// <summary>
        /// Codename of the media content.
        /// </summary>
        [JsonProperty(PropertyName = "c")]
        public string Codename { get; set; }
        /// <summary>
        /// Images of the media content.
        /// </summary>
        [JsonProperty(PropertyName = "cis")]
        public IEnumerable<ImageResult> Images { get; set; }
        /// <summary>
        /// Categories of the media content.
        /// </summary>
        [JsonProperty(PropertyName = "ccs")]
        public virtual IEnumerable<CategoryResult> Categories { get; set; }
        /// <summary>
        /// Products of the media content.
        /// </summary>
        [JsonProperty(PropertyName = "cps")]
        public virtual IEnumerable<ProductResult> Products { get; set; }
        /// <summary>
        /// Denormalized id of this media content.
        /// </summary>
        [JsonProperty(PropertyName = "cdi")]
        public string DenormalizedId { get; set; }
        /// <summary>
        /// Custom attributes of the media content.
        /// </summary>
        public Dictionary<string, string> Attributes { get; set; }
        /// <summary>
        /// Type of the media content as string.
        /// </summary>
        public string ContentType
        {
            // The runtime class name, such as the name of a derived type. Renaming a derived class
            // changes this value on the wire. It is get-only, so it is written but never read
            // back.
            get { return GetType().Name; }
        }
    }
}
