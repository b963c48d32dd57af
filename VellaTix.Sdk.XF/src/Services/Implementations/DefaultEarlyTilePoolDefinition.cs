/*
 * Supplies the default early tile-pool definition: a single entry asking for eight
 * AssetMixCollectionCell instances.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class DefaultEarlyTilePoolDefinition : IDefaultEarlyTilePoolDefiniton
    {
        /// <summary>
        /// The expression body builds a new list on each access, so callers can change it without
        /// affecting later reads.
        /// </summary>
        public List<EarlyTilePoolDefinitionModel> DefaulEarlyTilePoolDefinitions => new List<EarlyTilePoolDefinitionModel>()
        {
            new EarlyTilePoolDefinitionModel(typeof(AssetMixCollectionCell), 8),
        };
    }
}
