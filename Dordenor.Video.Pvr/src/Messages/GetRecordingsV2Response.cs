/*
 * Recording response that inherits the rs list and adds pagination details for the requested page.
 */
using Dordenor.Common.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Pvr.Messages;

public class GetRecordingsV2Response : GetRecordingsResponse
{
    public PaginationResult Pagination { get; set; }
}
