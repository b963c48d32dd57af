/*
 * Request for a movie's video adverts, by movie codename and platform codename.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetVideoAdvertsArgs
    {
        public string PlatformCodename { get; set; }
        public string MovieCodename { get; set; }
    }
}
