/*
 * Request for several tiles by id. Its note caps the list at 50 ids, but nothing in the class
 * enforces that cap.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTilesArgs
    {
        /// <summary>
        /// Limit: 50 ids
        /// </summary>
        public List<string> TilesIds { get; set; }
    }
}
