/*
 * Result wrapping a single CollectionResult on top of ServiceResultBase.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCollectionResult : ServiceResultBase
    {
        public CollectionResult Collection { get; set; }
    }
}
