/*
 * Empty abstract base for data models, telling Json.NET to write type names for its members'
 * values.
 */
using Newtonsoft.Json;

namespace Dordenor.Sdk.Abstractions.DataModels
{
	[JsonObject(ItemTypeNameHandling = TypeNameHandling.All)]
	public abstract class BaseDataModel
	{
	}
}
