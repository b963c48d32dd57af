using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Parameters of the toplist algorithm behind a carousel.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AlgorithmParameters : EmbeddedObject
    {
        public string CategoryCodename { get; set; }
        public string CollectionCodename { get; set; }
    }
}
