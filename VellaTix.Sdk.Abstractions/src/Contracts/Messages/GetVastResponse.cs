/*
 * Response carrying the VAST document as a raw XML string.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetVastResponse : ServiceResponse
    {
        public string VastXml { get; set; }
    }
}
