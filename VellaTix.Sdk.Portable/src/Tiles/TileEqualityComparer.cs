/*
 * Treats two tile data models as equal when their Id and Type both match, so hash-based
 * collections group tiles by that pair.
 */
using VellaTix.Sdk.Abstractions.DataModels;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Tiles
{
    public class TileEqualityComparer<TDataModel> : IEqualityComparer<TDataModel> where TDataModel : BaseTileDataModel
    {
        /// <inheritdoc />
        public bool Equals(TDataModel x, TDataModel y)
        {
            return x.Id == y.Id && x.Type == y.Type;
        }

        public int GetHashCode(TDataModel obj)
        {
            // Matching Id and Type give the same combined value, so the hash always agrees with
            // Equals.
            return (obj.Id + obj.Type).GetHashCode();
        }
    }
}
