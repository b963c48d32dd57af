/*
 * Service result that carries a single product's information on top of the shared result base.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetProductResult : ServiceResultBase
    {
        /// <summary>
        /// Product information 
        /// </summary>
        public ProductResult Product { get; set; }
    }
}
