/*
 * Exposes the get-only images list, which IEpgChannelTileDto inherits and redeclares.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ITileImagesDto
    {
        IList<TileImage> Images { get; }
    }
}
