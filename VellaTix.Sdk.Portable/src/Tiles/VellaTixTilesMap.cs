/*
 * Supplies the serialization map from short tile type codes ("prg", "chn") to assembly-qualified
 * program and channel tile type names.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.Portable.Tiles
{
    public class VellaTixTilesMap : ITilesMap
    {
        public IDictionary<string, string> LoadSerializationTypesMap()
        {
            // A new dictionary is built on every call, so changes by one caller do not affect
            // later loads.
            return new Dictionary<string, string>
            {
                ["prg"] = "VellaTix.Messages.VellaTixProgramTile, VellaTix.Contracts",
                ["chn"] = "VellaTix.Messages.VellaTixChannelTile, VellaTix.Contracts",
            };
        }
    }
}
