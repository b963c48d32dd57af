using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for requesting user rights
    /// </summary>
    public class GetUserRightsResponse : ServiceResponse
    {
        /// <summary>
        /// Rights for products
        /// </summary>
        public List<UserRightResult> Rights { get; set; }

        /// <summary>
        /// Rights for content
        /// </summary>
        public List<UserContentRightResult> Contents { get; set; }

        /// <summary>
        /// Codenames of TryAndBuy products, for which the user has not recorded TryAndBuyUsage yet (regardless of number of usages and validity)
        /// </summary>
        public List<string> AvailableTryAndBuyProductCodenames { get; set; }
    }
}
