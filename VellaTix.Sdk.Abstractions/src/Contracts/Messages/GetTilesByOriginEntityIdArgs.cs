/*
 * Request for tiles matched by their origin entity ids together with entity type names. Both lists
 * carry the same note on the allowed kinds. The class keeps them as separate lists and checks
 * neither their lengths nor their values against each other.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Utils;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTilesByOriginEntityIdArgs
    {
        /// <summary>
        /// Any of
        /// Channel = 1
        /// Genre = 2
        /// Movie = 3
        /// Series = 4
        /// Package = 5
        /// CategoryV2 = 6
        /// PersonV2 = 7
        /// Program = 8
        /// </summary>
        public List<int> Ids { get; set; }
        /// <summary>
        /// Any of
        /// Channel = 1,
        /// Genre = 2,
        /// Movie = 3,
        /// Series = 4,
        /// Package = 5,
        /// CategoryV2 = 6,
        /// PersonV2 = 7,
        /// Program = 8
        /// </summary>
        public List<string> Types { get; set; }
    }
}
