/*
 * Product list for a user; it derives from ServiceResultBase rather than ServiceResponse, unlike
 * the other responses here.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserProductsResult : ServiceResultBase
    {
        public List<UserProductResult> Products { get; set; }
    }
}
