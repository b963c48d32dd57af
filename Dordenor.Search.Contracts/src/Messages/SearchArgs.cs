/*
 * Input for IIndexingService.Search: target instance and index, query text, language and document
 * metadata.
 */
namespace Dordenor.Search.Contracts.Messages
{
    public class SearchArgs
    {
        public string InstanceName { get; set; }

        public string IndexName { get; set; }

        public string Query { get; set; }

        public string Language { get; set; }

        public DocumentMetadata DocumentMetadata { get; set; }
    }
}
