/*
 * Declares person lookups for one person, one person together with their movies, or a list of
 * people, each through its own args and result messages.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Services
{
	public interface IPersonService
	{
		GetPersonResult GetPerson(GetPersonArgs args);

		GetPersonWithMoviesResult GetPersonWithMovies(GetPersonWithMoviesArgs args);

		GetPeopleResult GetPeople(GetPeopleArgs args);
	}
}
