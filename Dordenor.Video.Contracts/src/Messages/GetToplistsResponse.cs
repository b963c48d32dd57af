/*
 * Service response that carries a sequence of toplist results.
 */
using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetToplistsResponse : ServiceResponse
    {
        public IEnumerable<ToplistResult> Toplists { get; set; }
    }
}
