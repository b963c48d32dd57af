/*
 * Tile data with media fields: an optional age rating, descriptions and titles. The base model
 * constructor isn't inherited, so instances start from the parameterless one.
 */
using Newtonsoft.Json;
using Dordenor.Sdk.Abstractions.Models;

namespace Dordenor.Sdk.Abstractions.DataModels
{
	[JsonObject(ItemTypeNameHandling = TypeNameHandling.All)]
	public class MediaContentTileDataModel : BaseTileDataModel
	{
		public int? AgeRating { get; set; }

		public string Description { get; set; }

		public string OrginalTitle { get; set; }

		public string ShortDescription { get; set; }

		public string Title { get; set; }
	}
}
