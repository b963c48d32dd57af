/*
 * Expands one tile layout description into variants, one for each (size, image role) entry in the
 * configuration's size map. Each variant's kind is the base kind with the size key and role key
 * appended. GenerateTileLayouts returns the original first and then the variants. An entry whose
 * size or role has no key resolves to the unchanged base kind and is skipped. The enum-based
 * GetLayoutKind overload converts template values through the configuration and then defers to the
 * first overload.
 */
using Autofac;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using Newtonsoft.Json;


namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class TilesLayoutService : ITilesLayoutService
    {
        protected readonly ITilesLayoutConfiguration tileLayoutConfiguration;

        /// <summary>
        /// A TileSize missing from this map makes GetLayoutKind return the base kind unchanged, so
        /// that size never produces a variant.
        /// </summary>
        protected static readonly IDictionary<TileSize, string> sizeKeyDict = new Dictionary<TileSize, string>()
        {
            [TileSize.Fit] = "fit",
            [TileSize.Small] = "small",
            [TileSize.Medium] = "medium",
            [TileSize.Large] = "large",
            [TileSize.XLarge] = "xlarge"
        };

        /// <summary>
        /// Only these three roles yield a suffix; any other ImageRole leaves the base kind
        /// unchanged.
        /// </summary>
        protected static readonly IDictionary<ImageRole, string> roleKeyDict = new Dictionary<ImageRole, string>()
        {
            [ImageRole.Photograph] = "photo",
            [ImageRole.Poster] = "poster",
            [ImageRole.Mix] = "mix"
        };


        public TilesLayoutService(ITilesLayoutConfiguration tileLayoutConfiguration)
        {
            this.tileLayoutConfiguration = tileLayoutConfiguration;
        }

        /// <summary>
        /// A null input gives an empty sequence. Otherwise the input itself is always the first
        /// element, and one variant follows per size-map entry whose kind differs from the base.
        /// </summary>
        public virtual IEnumerable<TileLayoutDescription> GenerateTileLayouts(TileLayoutDescription layoutDescription)
        {
            if (layoutDescription == null)
            {
                return Enumerable.Empty<TileLayoutDescription>();
            }

            List<TileLayoutDescription> generatedLayouts = new List<TileLayoutDescription> { layoutDescription };

            foreach (KeyValuePair<(TileSize, ImageRole), double> sizePair in tileLayoutConfiguration.GetSizesMap())
            {
                var generatedKind = GetLayoutKind(layoutDescription.MobileLayoutKind, sizePair.Key.Item1,
                    sizePair.Key.Item2);
                // An unchanged kind means the size or role had no key, and adding it would
                // duplicate the original layout.
                if (generatedKind == layoutDescription.MobileLayoutKind)
                {
                    continue;
                }

                var tileWidthResourceKey = string.Empty;
                // Only Fit sizes get a width resource key: Poster uses "VodTileWidth" and every
                // other role uses "CollectionPosterTileWidth". Other sizes keep the empty key and
                // rely on TileWidth from the map value.
                if (sizePair.Key.Item1 == TileSize.Fit)
                {
                    tileWidthResourceKey = sizePair.Key.Item2 == ImageRole.Poster ? "VodTileWidth" : "CollectionPosterTileWidth";
                }

                var generatedLayout = new TileLayoutDescription
                {
                    MobileLayoutKind = generatedKind,
                    TileType = layoutDescription.TileType,
                    ViewCellType = layoutDescription.ViewCellType,
                    TileWidth = sizePair.Value,
                    TileWidthResourceKey = tileWidthResourceKey,
                    ImageRole = sizePair.Key.Item2
                };
                generatedLayouts.Add(generatedLayout);
            }

            return generatedLayouts;
        }

        /// <summary>
        /// Returns the base kind unchanged if either lookup fails. For example, "hero" with Large
        /// and Poster gives "hero-large-poster".
        /// </summary>
        public virtual string GetLayoutKind(string baseLayoutKind, TileSize size, ImageRole imageRole)
        {
            if (!sizeKeyDict.TryGetValue(size, out string sizeKey))
            {
                return baseLayoutKind;
            }

            if (!roleKeyDict.TryGetValue(imageRole, out string roleKey))
            {
                return baseLayoutKind;
            }

            return baseLayoutKind + "-" + sizeKey + "-" + roleKey;
        }

        /// <summary>
        /// Maps template size and role enums to TileSize and ImageRole through the configuration,
        /// so the naming rules above apply to both overloads.
        /// </summary>
        public virtual string GetLayoutKind(string baseLayoutKind, TemplateSizeEnum templateSizeEnum, ImageRoleEnum imageRoleEnum)
        {
            TileSize size = tileLayoutConfiguration.GetTileSize(templateSizeEnum);
            ImageRole imageRole = tileLayoutConfiguration.GetImageRole(imageRoleEnum);
            return GetLayoutKind(baseLayoutKind, size, imageRole);
        }
    }
}
