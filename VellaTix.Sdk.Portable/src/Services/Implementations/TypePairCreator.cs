using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Builds tile identifiers as "type.id", e.g. type "vod" and id 42 give "vod.42".
    /// </summary>
    public class TypePairCreator : ITypePairCreator
    {
        /// <summary>
        /// One pair per input id, in the same order; an empty id list gives an empty result.
        /// </summary>
        public IList<TileIdTypePair> GetTypePairs(IList<int> originEntityIds, string type)
        {
            var typePair = new List<TileIdTypePair>();

            foreach (var originEntityId in originEntityIds)
            {
                typePair.Add(new TileIdTypePair($"{type}.{originEntityId}", type));
            }

            return typePair;
        }

        /// <summary>
        /// Same identifiers, with a mobile type attached to each pair.
        /// </summary>
        public IList<TileIdTypePair> GetTypePairs(IList<int> originEntityIds, string type, string mobileType)
        {
            var typePair = new List<TileIdTypePair>();

            foreach (var originEntityId in originEntityIds)
            {
                typePair.Add(new TileIdTypePair($"{type}.{originEntityId}", type, mobileType));
            }

            return typePair;
        }
    }
}
