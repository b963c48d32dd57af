/*
 * Empty abstract root for data models, with Json.NET recording type names for member values.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
	[JsonObject(ItemTypeNameHandling = TypeNameHandling.All)]
	public abstract class BaseDataModel
	{
	}
}
