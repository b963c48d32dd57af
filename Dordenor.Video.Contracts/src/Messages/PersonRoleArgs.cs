/*
 * Names a role by codename and the people it applies to by their codenames.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class PersonRoleArgs
    {
        public string[] PeopleCodenames { get; set; }
        public string RoleCodename { get; set; }
    }
}
