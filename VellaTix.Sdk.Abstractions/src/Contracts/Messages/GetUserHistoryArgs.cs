/*
 * Request for one page of a user's history, giving token, platform codename, page size and page
 * number.
 */
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserHistoryArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public int Limit { get; set; }
        public int Page { get; set; }
    }
}
