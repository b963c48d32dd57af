/*
 * Converts tile API objects into data models by looking up a TileDescription keyed by the tile's
 * type string together with its runtime class, then passing the conversion to the injected mapper.
 * The constructor fills three lookup tables from every injected configuration: descriptions,
 * layouts, and a serialization type table when the container can resolve a tiles map. A later
 * registration with the same key replaces an earlier one, so the order of the configurations
 * decides which entry is kept. Batch mapping reports and skips tiles it has no description for,
 * while single-tile mapping treats a missing description as a failed precondition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Sentry.Data;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Modules.Mobile.Logging;
using Dordenor.Modules.Mobile.Tiles;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class TilesManager : ITilesManager
    {
        private readonly IMapper _mapper;

        /// <summary>
        /// The key pairs the type string with the API class, so one type string used by two
        /// different API classes gets two separate descriptions.
        /// </summary>
        private readonly IDictionary<(string type, Type apiType), TileDescription> _tilesDescriptions =
            new Dictionary<(string type, Type apiType), TileDescription>();

        private readonly IDictionary<string, TileLayoutDescription> _tilesLayoutDescriptions =
            new Dictionary<string, TileLayoutDescription>();

        private readonly IDictionary<string, string> _serializationTypesMap = new Dictionary<string, string>();

        public TilesManager(
            ILifetimeScope scope,
            IMapper mapper,
            IEnumerable<ITilesConfiguration> tilesConfigurations)
        {
            _mapper = mapper;

            foreach (var configuration in tilesConfigurations)
            {
                RegisterTiles(configuration.LoadTilesDescription());
                RegisterTilesLayouts(configuration.LoadTilesLayouts());
            }

            // ResolveOptional yields null when nothing is registered, so the serialization table
            // can stay empty.
            var tilesMap = scope.ResolveOptional<ITilesMap>();
            if (tilesMap != null)
            {
                RegisterSerializationTypesMap(tilesMap.LoadSerializationTypesMap());
            }
        }

        public IEnumerable<BaseTileDataModel> MapToDataModel(IEnumerable<BaseTile> tiles)
        {
            var result = new List<BaseTileDataModel>();
            // Grouping means one description lookup per group; for example, three "vod" tiles of
            // one class and one "vod" tile of another class form two groups and two lookups.
            var groupedTiles = tiles.GroupBy(t => (t.Type, t.GetType()));

            foreach (var tilesGroup in groupedTiles)
            {
                var (type, apiModelType) = tilesGroup.Key;

                var tileDescription = GetTileDescription(type, apiModelType);

                if (tileDescription == null)
                {
                    // The exception is never thrown; it is only sent as a warning, and every tile
                    // in this group is left out of the result.
                    new Exception(
                            $"{nameof(TilesManager)}:{nameof(MapToDataModel)}" +
                            $" - could not find {nameof(TileDescription)} for Type: {type} and ApiModelType:" +
                            $" {apiModelType}.")
                        .SendToSentryAsync(ErrorLevel.Warning);
                    continue;
                }

                foreach (var tile in tilesGroup)
                {
                    var tileDataModel = MapToDataModel(tile, tileDescription);
                    // The mapper result is cast with `as`, so a mapped object that is not a
                    // BaseTileDataModel comes back null and is dropped here.
                    if (tileDataModel != null)
                    {
                        result.Add(tileDataModel);
                    }
                }
            }

            return result;
        }

        public BaseTileDataModel MapToDataModel(BaseTile tile)
        {
            var tileDescription = GetTileDescription(tile.Type, tile.GetType());

            // Unlike the batch overload, an unknown type/class pair is not skipped here but fails
            // the contract check.
            Contract.Requires<ArgumentNullException>(
                tileDescription != null,
                $"{nameof(TilesManager)}:{nameof(MapToDataModel)}" +
                $" - could not find {nameof(TileDescription)} for Type: {tile.Type} and ApiModelType:" +
                $" {tile.GetType()}.");

            return MapToDataModel(tile, tileDescription);
        }

        private BaseTileDataModel MapToDataModel(
            BaseTile tile,
            TileDescription tileDescription)
        {
            // The description supplies both the source type (ApiModelType) and the target type
            // (DataModelType) for the mapper.
            return _mapper.Map(
                tileDescription.ApiModelType,
                tileDescription.DataModelType,
                tile) as BaseTileDataModel;
        }

        public string GetSerializationType(string tileType)
        {
            // A linear scan over the pairs; an unknown tile type gives the default pair, whose
            // Value is null.
            return _serializationTypesMap.FirstOrDefault(p => p.Key == tileType).Value;
        }

        public TileDescription GetTileDescription(string tileType, Type apiModelType)
        {
            // TryGetValue leaves the out value null when the key is missing, so callers get null
            // instead of an exception.
            _tilesDescriptions.TryGetValue((tileType, apiModelType), out var tileDescription);
            return tileDescription;
        }

        public TileLayoutDescription GetTileLayout(string layoutKind)
        {
            _tilesLayoutDescriptions.TryGetValue(layoutKind, out var tileLayoutDescription);
            return tileLayoutDescription;
        }

        public void RegisterSerializationTypesMap(IDictionary<string, string> serializationTypesMap)
        {
            foreach (var map in serializationTypesMap)
            {
                // Indexer assignment overwrites, so a repeated key keeps the value registered
                // last.
                _serializationTypesMap[map.Key] = map.Value;
            }
        }

        public void RegisterTiles(IEnumerable<TileDescription> tilesDescriptions)
        {
            foreach (var tileDescription in tilesDescriptions)
            {
                _tilesDescriptions[(tileDescription.Type, tileDescription.ApiModelType)] = tileDescription;
            }
        }

        public void RegisterTilesLayouts(IEnumerable<TileLayoutDescription> tileLayouts)
        {
            foreach (var tileLayout in tileLayouts)
            {
                _tilesLayoutDescriptions[tileLayout.MobileLayoutKind] = tileLayout;
            }
        }
    }
}
