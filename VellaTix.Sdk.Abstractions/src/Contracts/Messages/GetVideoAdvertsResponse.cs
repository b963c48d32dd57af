/*
 * Response carrying a VAST URL rather than inline XML.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetVideoAdvertsResponse : ServiceResponse
    {
        public string VastUrl { get; set; }
    }
}
