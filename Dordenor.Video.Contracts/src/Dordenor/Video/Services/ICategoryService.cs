/*
 * Declares lookups for one category or a list of categories, each with its own args and result
 * message types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Services
{
	public interface ICategoryService
	{
		GetCategoryResult GetCategory(GetCategoryArgs args);

		GetCategoriesResult GetCategories(GetCategoriesArgs args);
	}
}
