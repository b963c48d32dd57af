using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    public class GetUserRightsResponse : ServiceResponse
    {
        /// <summary>
        /// Gets the user product results.
        /// </summary>
        /// <value>The user product results.</value>
        public List<UserRightResult> Rights { get; set; }

        /// <summary>
        /// Gets the user content rights results.
        /// </summary>
        /// <value>The user content rights results.</value>
        public List<UserContentRightResult> Contents { get; set; }

        /// <summary>
        /// Available codenames of try-and-buy products that could be acquired for the user.
        /// </summary>
        public List<string> AvailableTryAndBuyProductCodenames { get; set; }

        /// <summary>
        /// Both dates may be null, which leaves that end of the availability period open.
        /// </summary>
        public DateTimeOffset? StartDateOfAvailability { get; set; }

        public DateTimeOffset? EndDateOfAvailability { get; set; }
    }
}
