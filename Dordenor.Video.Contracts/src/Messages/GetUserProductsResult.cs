using System.Collections.Generic;
using Dordenor.Common.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for request user products
    /// </summary>
    public class GetUserProductsResult : ServiceResultBase
    {
        /// <summary>
        /// User products
        /// </summary>
        public List<UserProductResult> Products { get; set; }

    }
}
