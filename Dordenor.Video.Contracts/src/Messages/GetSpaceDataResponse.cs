/*
 * Service response holding an enabled flag, a space codename and an optional space ID.
 */
using System;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetSpaceDataResponse : ServiceResponse
    {
        public Boolean Enabled { get; set; }

        public string SpaceCodename { get; set; }
        public int? SpaceId { get; set; }
    }
}
