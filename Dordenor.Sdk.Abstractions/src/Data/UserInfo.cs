/*
 * User display name and user id, both plain strings.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public class UserInfo
    {
        public string DisplayName { get; set; }

        public string UserId { get; set; }
    }
}
