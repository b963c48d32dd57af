/*
 * Declares lookups for one collection or a list of collections, each with its own args and result
 * message types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Services
{
	public interface ICollectionService
	{
		GetCollectionResult GetCollection(GetCollectionArgs args);

		GetCollectionsResult GetCollections(GetCollectionsArgs args);
	}
}
