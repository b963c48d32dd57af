/*
 * Declares movie queries: a list of movies, a single movie, and the categories and people
 * available, each paired with its own args and result types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Services
{
	public interface IMovieService
	{
		GetMoviesResult GetMovies(GetMoviesArgs args);

		GetMovieResult GetMovie(GetMovieArgs args);

		GetAvailableCategoriesResult GetAvailableCategories(GetAvailableCategoriesArgs args);

		GetAvailablePeopleResult GetAvailablePeople(GetAvailablePeopleArgs args);
	}
}
