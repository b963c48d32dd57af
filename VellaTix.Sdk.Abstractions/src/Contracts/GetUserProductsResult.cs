/*
 * Wraps a list of user products in the shared service result base type.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    public class GetUserProductsResult : ServiceResultBase
    {
        public List<UserProductResult> Products { get; set; }
    }
}
