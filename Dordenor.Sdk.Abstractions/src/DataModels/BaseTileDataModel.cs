/*
 * Serializable tile data built from an IBaseTileModel. The model constructor copies Id,
 * OriginEntityId and Type but leaves Codename null, and a null model throws
 * NullReferenceException. The parameterless constructor leaves every property unset.
 */
using Newtonsoft.Json;
using Dordenor.Sdk.Abstractions.Models;

namespace Dordenor.Sdk.Abstractions.DataModels
{
	[JsonObject(ItemTypeNameHandling = TypeNameHandling.All)]
	public class BaseTileDataModel : BaseDataModel
	{
		public BaseTileDataModel()
		{
		}

		public BaseTileDataModel(IBaseTileModel model)
		{
			Id = model.Id;
			OriginEntityId = model.OriginEntityId;
			Type = model.Type;
		}

		public string Id { get; set; }

		public string Type { get; set; }

		public int OriginEntityId { get; set; }
		
		public string Codename { get; set; }
	}
}
