/*
 * Catalog queries for categories, people and movies, made up of single-item lookups and list
 * queries. Each operation has its own args and result types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface ICatalogService
  {
    GetCategoryResult GetCategory(GetCategoryArgs args);

    GetCategoriesResult GetCategories(GetCategoriesArgs args);

    GetAvailableCategoriesResult GetAvailableCategories(GetAvailableCategoriesArgs args);

    GetAvailablePeopleResult GetAvailablePeople(GetAvailablePeopleArgs args);

    GetPersonResult GetPerson(GetPersonArgs args);

    GetMoviesResult GetMovies(GetMoviesArgs args);

    GetMovieResult GetMovie(GetMovieArgs args);
  }
}
