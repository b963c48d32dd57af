/*
 * Service response that carries a list of space results.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetSpacesResponse : ServiceResponse
    {
        public List<SpaceResult> Spaces { get; set; }
    }
}
