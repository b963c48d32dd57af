/*
 * Recordings response that adds paging information to everything the base recordings response
 * carries.
 */
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRecordingsV2Response : GetRecordingsResponse
    {
        public PaginationResult Pagination { get; set; }
    }
}
