/*
 * Declares building TileIdTypePair lists from integer ids and a type string, with an overload that
 * also takes a mobile type string.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ITypePairCreator
    {
        IList<TileIdTypePair> GetTypePairs(IList<int> originEntityIds, string type);

        IList<TileIdTypePair> GetTypePairs(IList<int> originEntityIds, string type, string mobileType);
    }
}
