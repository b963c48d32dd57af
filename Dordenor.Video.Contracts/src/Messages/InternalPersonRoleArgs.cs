/*
 * Carries a set of people ids together with one role id.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class InternalPersonRoleArgs
    {
        public int[] PeopleIds { get; set; }
        public int RoleId { get; set; }
    }
}
