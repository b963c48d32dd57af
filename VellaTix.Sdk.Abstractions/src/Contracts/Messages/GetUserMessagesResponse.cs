/*
 * Response holding the user's messages as a list of message results.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserMessagesResponse : ServiceResponse
    {
        public List<MessageResult> Messages { get; set; }
    }
}
