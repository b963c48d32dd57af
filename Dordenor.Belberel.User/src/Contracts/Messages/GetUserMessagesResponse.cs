/*
 * Adds a list of messages to the shared ServiceResponse base type.
 */
using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class GetUserMessagesResponse : ServiceResponse
    {
        public List<MessageResult> Messages { get; set; }
    }
}
