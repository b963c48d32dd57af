/*
 * Sort orders for people lists; Default is 0 and Random stands apart at 99.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum PeopleOrder
    {
        Default = 0,

        FirstName = 1,

        LastName = 2,

        BirthDate = 3,

        DeathDate = 4,

        MoviesCount = 5,

        Random = 99,
    }
}
