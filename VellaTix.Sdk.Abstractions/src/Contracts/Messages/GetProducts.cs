using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetProductsArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Defined sort order.
        /// </summary>
        public ProductsOrder Sort { get; set; }

        public bool? Desc { get; set; }
        public int Page { get; set; }
        public int Limit { get; set; }
        public ProductFlags ProductFlags { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// These are IList, so callers may pass arrays. Calling Add on a passed array throws
        /// NotSupportedException.
        /// </summary>
        public IList<string> ProductListCodenames { get; set; }
        public IList<string> OrProductCodenames { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// Whether to exclude products that user owns.
        /// It is intentional for now that only user ownership is considered
        /// and not time validity.
        /// </summary>
        public bool ExceludeOwnedByUser { get; set; }

        /// <summary>
        /// Whether to exclude products without prices.
        /// </summary>
        public bool ExcludeProductsWithoutPrices { get; set; }
    }

    public class GetProductsResult : ServiceResultBase
    {
        public PaginationResult Pagination { get; set; }
        public IEnumerable<ProductResult> Products { get; set; }
    }


    /// <summary>
    /// Adds no members. V2 requests carry exactly the fields of GetProductsArgs, so any change
    /// there also changes V2.
    /// </summary>
    public class GetProductsV2Args : GetProductsArgs
    {

    }

    /// <summary>
    /// Likewise identical to GetProductsResult. A member added to the base appears in both result
    /// versions.
    /// </summary>
    public class GetProductsV2Result : GetProductsResult
    {

    }
}
