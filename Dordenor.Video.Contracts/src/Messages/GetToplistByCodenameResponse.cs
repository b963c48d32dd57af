/*
 * Service response that carries a single toplist result.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetToplistByCodenameResponse : ServiceResponse
    {
        public ToplistResult ToplistResult { get; set; }
    }
}
