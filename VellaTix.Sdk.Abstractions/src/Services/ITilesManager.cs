using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;
using Dordenor.Belberel.Tiles.Denormalization;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Maps API tiles to data models and keeps the registries of tile descriptions, layouts and
    /// serialization types.
    /// </summary>
    public interface ITilesManager
    {
        BaseTileDataModel MapToDataModel(BaseTile tile);
        IEnumerable<BaseTileDataModel> MapToDataModel(IEnumerable<BaseTile> tiles);

        /// <summary>
        /// Gets serialization type taking configuration into account.
        /// </summary>
        /// <param name="tileType">Mobile client defined tile type</param>
        /// <returns>serialization type based on the version and configuration</returns>
        string GetSerializationType(string tileType);

        /// <summary>
        /// Gets tile description it tile version adequate to the client configuration defined in appsettings.json
        /// </summary>
        /// <param name="tileType">Mobile client defined tile type</param>
        /// <param name="apiModelType">API model to cast tile to</param>
        /// <returns>tile description based on the client configuration</returns>
        TileDescription GetTileDescription(string tileType, System.Type apiModelType);

        /// <summary>
        /// Gets tile layout description it layout version adequate to the client configuration defined in appsettings.json
        /// </summary>
        /// <param name="layoutKind">Mobile client defined layout kind</param>
        /// <returns>tile layout description based on the client configuration</returns>
        TileLayoutDescription GetTileLayout(string layoutKind);

        /// <summary>
        /// These registries must be filled before the lookup methods above can resolve a tile type
        /// or layout kind.
        /// </summary>
        void RegisterSerializationTypesMap(IDictionary<string, string> serializationTypesMap);
        void RegisterTiles(IEnumerable<TileDescription> tiles);
        void RegisterTilesLayouts(IEnumerable<TileLayoutDescription> tileLayouts);
    }
}
