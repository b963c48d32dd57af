/*
 * Response with a user's rights: product rights, per-content rights and the codenames of the
 * try-and-buy products available to the user.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Utils;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserRightsResponse : ServiceResponse
    {
        public List<UserRightResult> Rights { get; set; }
        public List<UserContentRightResult> Contents { get; set; }
        public List<string> AvailableTryAndBuyProductCodenames { get; set; }
    }
}
