/*
 * Holds the input for marking messages as read: platform, token and the ids of those messages.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MarkAsReadArgs
    {
        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public List<int> MessagesIds { get; set; }
    }
}
