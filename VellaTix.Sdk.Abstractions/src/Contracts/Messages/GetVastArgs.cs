/*
 * Request for VAST XML covering the given advert ids.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetVastArgs
    {
        public int[] AdvertIds { get; set; }
    }
}
