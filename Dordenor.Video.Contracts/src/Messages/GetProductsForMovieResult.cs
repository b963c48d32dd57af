/*
 * Service result that returns a sequence of products on top of the shared result base.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetProductsForMovieResult : ServiceResultBase
    {
        /// <summary>
        /// Product information 
        /// </summary>
        public IEnumerable<ProductResult> Products { get; set; }
    }
}
