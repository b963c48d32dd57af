using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Paging information of a list response.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PaginationResult : EmbeddedObject
    {
        public int TotalItems { get; set; }
        public int TotalPages { get; set; }
    }
}
