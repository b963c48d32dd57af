/*
 * Builds tile view models from layout descriptions: each tile's layout kind selects a layout whose
 * TileType is instantiated, stamped with id, type and layout kind, and handed to an optional
 * initializer. The async path fetches tile data from the API connector and maps it onto the new
 * models by id, keeping only models that received data. The sync path maps already-loaded data
 * models directly, and both paths share CreateTileModel.
 */
using Autofac;
using Dordenor.Modules.Mobile.Logging;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class TileModelFactory : ITileModelFactory
    {
        private readonly ITileModelInitializer tileModelInitializer;
        private readonly ITilesManager tilesManager;
        private readonly ITilesApiConnector tilesApiConnector;
        private readonly IMapper mapper;

        public TileModelFactory(
            ILifetimeScope scope,
            ITilesManager tilesManager,
            ITilesApiConnector tilesApiConnector,
            IMapper mapper)
        {
            this.tilesManager = tilesManager;
            this.tilesApiConnector = tilesApiConnector;
            this.mapper = mapper;
            // ResolveOptional yields null when no initializer is registered, which is why
            // CreateTileModel calls it with ?.
            this.tileModelInitializer = scope.ResolveOptional<ITileModelInitializer>();
        }

        public async Task<IList<IBaseTileModel>> CreateTileModelsAsync(IEnumerable<TileIdTypePair> tilesInfo, CancellationToken cancellationToken = default)
        {
            // Started before the loop and awaited after it, so the data request can be in flight
            // while the models are created.
            var tileDataModelsTask = tilesApiConnector.GetTilesAsync(tilesInfo, cancellationToken);

            var tileModels = new List<IBaseTileModel>();
            // Kept index-aligned with tileModels: an entry is added only alongside its model, so
            // counter below pairs each model with its own tile info.
            var tileModelInfos = new List<TileIdTypePair>();
            foreach (var tileInfo in tilesInfo)
            {
                var layoutDescription = this.tilesManager.GetTileLayout(tileInfo.MobileLayoutKind);

                var tileModel = this.CreateTileModel(layoutDescription, tileInfo);
                if (tileModel != null)
                {
                    tileModels.Add(tileModel);
                    tileModelInfos.Add(tileInfo);
                }
            }

            var result = new List<IBaseTileModel>();
            var tileDataModels = await tileDataModelsTask.ConfigureAwait(false);
            // ToDictionary throws if two data models share an Id.
            var tileDataModelsDict = tileDataModels?.ToDictionary(t => t.Id);
            
            // A null or empty fetch returns an empty list, discarding all created models.
            if (tileDataModels?.Any() == true)
            {
                int counter = 0;
                foreach (var tileModel in tileModels)
                {
                    if (tileModelInfos.Count > counter)
                    {
                        tileModel.MobileLayoutKind = tileModelInfos[counter].MobileLayoutKind;
                    }

                    // Models whose Id has no data model are dropped; for tiles 1, 2 and 3 with
                    // data for 1 and 3, two mapped models are returned.
                    if (tileDataModelsDict.TryGetValue(tileModel.Id, out var dataModel))
                    {
                        this.mapper.Map(dataModel, tileModel, true);
                        
                        result.Add(tileModel);
                    }

                    counter++;
                }
            }

            return result;
        }

        public IList<IBaseTileModel> CreateTileModels(IEnumerable<BaseTileDataModel> baseTileDataModels, string layoutKind)
        {
            var tileModels = new List<IBaseTileModel>();
            foreach (var baseTileDataModel in baseTileDataModels)
            {
                // The layout depends only on layoutKind, so each iteration gets the same
                // description.
                var layoutDescription = this.tilesManager.GetTileLayout(layoutKind);

                var tileInfo = new TileIdTypePair(baseTileDataModel, layoutKind);

                var tileModel = this.CreateTileModel(layoutDescription, tileInfo);
                if (tileModel != null)
                {
                    this.mapper.Map(baseTileDataModel, tileModel, true);
                    tileModels.Add(tileModel);
                }
            }

            return tileModels;
        }

        private IBaseTileModel CreateTileModel(TileLayoutDescription layoutDescription, TileIdTypePair tileInfo)
        {
            // A missing layout or layout kind is not an error here: null is returned and both
            // callers skip the tile.
            if (layoutDescription?.MobileLayoutKind == null)
            {
                return null;
            }

            // Past the guard above, a layout with no TileType is reported through
            // Contract.Requires with ArgumentNullException as the exception type.
            Contract.Requires<ArgumentNullException>(layoutDescription?.TileType != null, "TilemodelFactory:CreateTileModel - TileType for LayoutKind: " + layoutDescription.MobileLayoutKind + " is not defined");

            // Activator.CreateInstance needs a public parameterless constructor; a type that
            // doesn't implement IBaseTileModel yields null and the tile is skipped.
            if (!(Activator.CreateInstance(layoutDescription.TileType) is IBaseTileModel tileModel))
            {
                return null;
            }

            tileModel.Id = tileInfo.Id;
            tileModel.Type = tileInfo.Type;
            tileModel.MobileLayoutKind = tileInfo.MobileLayoutKind;
            this.tileModelInitializer?.InitializeTileModel(tileModel, layoutDescription);

            return tileModel;
        }
    }
}
