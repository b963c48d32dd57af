/*
 * Contract for an optional rating stored as a nullable double.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IFilmwebRated
    {
        double? FilmwebRating { get; set; }
    }
}
