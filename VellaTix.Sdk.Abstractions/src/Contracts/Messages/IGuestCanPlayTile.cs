/*
 * Tile contract that exposes a get-only list of GuestCanPlayItem entries.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IGuestCanPlayTile
    {
        IList<GuestCanPlayItem> GuestCanPlay { get; }
    }
}
