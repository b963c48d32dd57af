/*
 * Service response listing products; its static helper joins group IDs with commas in the given
 * order, so groups 3,1 and 1,3 give different cache keys.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetProductsForGroupByUserResponse : ServiceResponse
    {
        public List<ProductResult> Products { get; set; }

        public static string CacheKeyForGroupIds(IEnumerable<int> groupIds)
            => $"InternalUserService.{nameof(GetProductsForGroupByUserResponse)}.GroupsId.{string.Join(",", groupIds)}";
    }
}
