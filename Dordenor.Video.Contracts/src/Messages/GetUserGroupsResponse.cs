/*
 * Service response listing groups by ID, codename and name; GroupResult also builds a per-user
 * cache key, so user 42 gives InternalUserService.GetUserGroups.UserId.42.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetUserGroupsResponse : ServiceResponse
    {
        public List<GroupResult> Groups { get; set; }
    }

    public class GroupResult
    {
        public static string CacheKeyForUserId(int userId)
        {
            return $"InternalUserService.GetUserGroups.UserId.{userId}";
        }

        public int Id { get; set; }
        public string Codename { get; set; }
        public string Name { get; set; }
    }
}
