/*
 * Exposes a get-only Collections list; implementers supply the list, and callers change its
 * contents rather than the reference.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ICollectionContentTileDto
    {
        IList<CollectionContentTileDto> Collections { get; }
    }
}
