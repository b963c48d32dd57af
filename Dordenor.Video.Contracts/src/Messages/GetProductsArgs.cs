using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting a list of products
    /// </summary>
    public class GetProductsArgs : IPlatformArgs, IUserArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Sorting type can be by name, custom attribute, popularity or created date or pro client order
        /// </summary>
        public ProductsOrder Sort { get; set; }

        /// <summary>
        /// DESC sort ? available only if custom attribute is selected
        /// </summary>
        public bool? Desc { get; set; }

        /// <summary>
        /// Pagination page to fetch, valid only if pagination object is requested
        /// </summary>
        public int Page { get; set; }


        /// <summary>
        /// Page size, valid only is pagination object is requested
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Flags selecting which additional product data is loaded.
        /// </summary>
        public ProductFlags ProductFlags { get; set; }
        
        /// <summary>
        /// In what language should be the base data loaded
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// Selected list of product codenames
        /// </summary>
        public List<string> ProductListCodenames { get; set; }

        /// <summary>
        /// Selected products (Or) codenames
        /// </summary>
        public List<string> OrProductCodenames { get; set; }

        /// <summary>
        /// Unique generated identifier that identifies user, acquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// When true, products the user identified by Token already owns are left out.
        /// </summary>
        public bool ExceludeOwnedByUser { get; set; }
        /// <summary>
        /// When true, products that have no prices are left out.
        /// </summary>
        public bool ExcludeProductsWithoutPrices { get; set; }
    }
}
