/*
 * Holds a plain serializable snapshot of a tile: its id, type, origin entity id and codename. The
 * parameterless constructor leaves every property at its default, and the other copies values from
 * a tile model.
 */
using VellaTix.Sdk.Abstractions.Models;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
	[JsonObject(ItemTypeNameHandling = TypeNameHandling.All)]
	public class BaseTileDataModel : BaseDataModel
	{
		public string Id { get; set; }

		public string Type { get; set; }

		public int OriginEntityId { get; set; }

		public string Codename { get; set; }

		public BaseTileDataModel()
		{
		}

		/// <summary>
		/// Copies only Id, OriginEntityId and Type from the model; a null model throws
		/// NullReferenceException on the first read.
		/// </summary>
		public BaseTileDataModel(IBaseTileModel model)
		{
			Id = model.Id;
			OriginEntityId = model.OriginEntityId;
			Type = model.Type;
		}
	}
}
