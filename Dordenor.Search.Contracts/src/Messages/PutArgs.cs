/*
 * Input for IIndexingService.Put: target instance and index, entity id, document text and its
 * metadata.
 */
namespace Dordenor.Search.Contracts.Messages
{
    public class PutArgs
    {
        public string InstanceName { get; set; }

        public string IndexName { get; set; }

        public int EntityId { get; set; }

        public string Document { get; set; }

		public DocumentMetadata DocumentMetadata { get; set; }
    }
}
