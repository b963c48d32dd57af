/*
 * Service response that carries a single space result.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetSpaceResponse : ServiceResponse
    {
        public SpaceResult Space { get; set; }
    }
}
