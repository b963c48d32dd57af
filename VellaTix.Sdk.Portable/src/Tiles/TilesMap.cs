/*
 * Builds the table that links short tile codes to assembly-qualified type names, as the tile JSON
 * converter uses it. Each call builds a fresh dictionary of six built-in codes. The custom tiles
 * provider can then change it in place before it is returned.
 */
using VellaTix.Sdk.Abstractions.Tiles;
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;

namespace VellaTix.Sdk.Portable.Tiles
{
    public class TilesMap: ITilesMap
    {
        private readonly ICustomTilesProvider customTilesProvider;

        public TilesMap(ICustomTilesProvider customTilesProvider)
        {
            this.customTilesProvider = customTilesProvider;
        }

        public virtual IDictionary<string, string> LoadSerializationTypesMap()
        {
            var tilesDict = new Dictionary<string, string>()
            {
                ["chn"] = GenerateTileAssembly(typeof(VellaTixChannelTileDto)),
                ["col"] = GenerateTileAssembly(typeof(CollectionTileDto)),
                ["prg"] = GenerateTileAssembly(typeof(VellaTixProgramTileDto)),
                ["ser"] = GenerateTileAssembly(typeof(SeriesTileDto)),
                ["ssn"] = GenerateTileAssembly(typeof(SeasonTileDto)),
                ["vod"] = GenerateTileAssembly(typeof(VellaTixVodTileDto))
            };

            // The provider gets the same instance that is returned, so entries it adds or replaces
            // are in the result.
            this.customTilesProvider.UpdateSerializationTypesMap(tilesDict);

            return tilesDict;
        }

        /// <summary>
        /// Gives the full type name and the short assembly name with no version, e.g. type Foo.Bar
        /// in assembly Baz gives "Foo.Bar, Baz".
        /// </summary>
        public static string GenerateTileAssembly(Type tileType)
        {
            return $"{tileType.FullName}, {tileType.Assembly.GetName().Name}";
        }
    }
}
