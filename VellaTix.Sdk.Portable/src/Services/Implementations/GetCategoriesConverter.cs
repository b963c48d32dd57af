/*
 * Configures a TypedJsonConverter for category responses: it maps one server-side type name to the
 * name that TilesMap.GenerateTileAssembly builds for TileCategory, and names "Categories" as the
 * parent array it applies to.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Tiles;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Portable.Services.Implementations 
{ 
	public class GetCategoriesConverter : TypedJsonConverter 
	{ 
		protected override Dictionary<string, string> TypesToOverride { get; set; } = new Dictionary<string, string>
		{
			[$"Dordenor.Belberel.Tiles.Denormalization.TileCategory, Dordenor.Belberel.Tiles.Contracts"] = TilesMap.GenerateTileAssembly(typeof(TileCategory)),

        };

        protected override string NameOfParentArray { get; set; } = "Categories"; 
	} 
} 
