/*
 * Requests a user's continue list on a platform, with nullable page and limit, optional content
 * ids and a flag for including watched entries.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetContinueContentsArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public int? Page { get; set; }
        public int? Limit { get; set; }
        public IList<int> ContentIds { get; set; }
        public bool IncludeWatched { get; set; }
    }
}
