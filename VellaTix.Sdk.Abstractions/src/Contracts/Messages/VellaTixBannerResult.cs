/*
 * Banner result that also carries the id of its tile.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class VellaTixBannerResult : BannerResult
    {
        /// <summary>
        /// Starts CustomAttributes as an empty dictionary, so it is non-null after construction.
        /// </summary>
        public VellaTixBannerResult()
        {
            CustomAttributes = new Dictionary<string, object>();
        }

        public string TileId { get; set; }
    }
}
